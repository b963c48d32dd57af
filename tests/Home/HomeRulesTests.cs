// The rules the home pages rest on, through the live-data layer as the portable module joins it
// (HomeStack): the list of lists is loaded page by page, Now on TV lists the favourite channels
// first, and the TV guide offers the days the server has a guide for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.XF.ViewModels;
using Xunit;

namespace Tests.Home
{
    public class HomeRulesTests
    {
        private sealed class Guide
        {
            public VellaTix.Sdk.XF.ViewModels.TvGuideModel Model { get; } = new VellaTix.Sdk.XF.ViewModels.TvGuideModel();
            public List<DateTime> Picked { get; } = new List<DateTime>();
            public Func<DateTime, Task> DatePickerDroidAcceptAction => day => { Picked.Add(day); return Task.CompletedTask; };
        }

        [Fact]
        public void TheGuidesDayPickerHandsOnTheDayPickedNotTheDaysItIsGivenOrKeptWithin()
        {
            Tests.Droid.AndroidDevice.Start(formsApplication: false);
            var guide = new Guide();
            var today = DateTime.Today;
            // On the UI loop, where the bindings apply the model's changes (as the view model's main-thread update does).
            Xamarin.Forms.Platform.Android.UiLoop.Main.Invoke(() =>
            {
                var control = new VellaTix.Sdk.XF.Controls.VellaTixDatePicker { BindingContext = guide };
                var picker = (Xamarin.Forms.DatePicker)control.Content;

                // As the guide's view model fills the picker: the guide's first and last day, then the day shown.
                guide.Model.DroidMinimumDate = today.AddDays(-7);
                guide.Model.DroidMaximumDate = today.AddDays(7);
                guide.Model.SelectedDateDroid = today;
                Assert.Empty(guide.Picked);

                // A day picked in the dialog (the picker has the focus meanwhile).
                var controller = (Xamarin.Forms.IVisualElementController)picker;
                controller.SetValueFromRenderer(Xamarin.Forms.VisualElement.IsFocusedPropertyKey, true);
                controller.SetValueFromRenderer(Xamarin.Forms.DatePicker.DateProperty, today.AddDays(2));
                controller.SetValueFromRenderer(Xamarin.Forms.VisualElement.IsFocusedPropertyKey, false);
            });
            Assert.True(Xamarin.Forms.Platform.Android.UiLoop.Main.WaitForIdle(TimeSpan.FromSeconds(10)));
            Assert.Equal(new[] { today.AddDays(2) }, guide.Picked);
        }

        [Fact]
        public async Task TheListOfListsLoadsItsSectionsPageByPageUntilTheLast()
        {
            using var stack = HomeStack.New();
            var repository = (LiveDataRepository)stack.Resolve<ILiveDataRepository>();
            var liveDataDb = stack.Resolve<ILiveDataDb>();
            repository.SectionsPageLimit = 2;

            await repository.SyncListOfListAsync("mainpage");
            using (var first = liveDataDb.Find<ListOfListsLiveData>("mainpage"))
            {
                Assert.False(first.Item.IsLoading);
                Assert.Equal(2, first.Item.CarouselsLiveData.Count);
                Assert.Equal((1, 3), (first.Item.PaginationModel.CurrentPage, first.Item.PaginationModel.TotalPages));
            }

            Assert.False(await repository.IncrementalLoadListOfListsAsync("mainpage"));
            Assert.True(await repository.IncrementalLoadListOfListsAsync("mainpage"));
            // Past the last page nothing more is asked for.
            Assert.True(await repository.IncrementalLoadListOfListsAsync("mainpage"));

            using var all = liveDataDb.Find<ListOfListsLiveData>("mainpage");
            Assert.Equal(new[] { "Now on TV", "Top picks", "New", "For kids", "Channels" }, all.Item.CarouselsLiveData.Skip(1).Select(c => c.HeaderText));
            Assert.Equal("CarouselBannerList", all.Item.CarouselsLiveData[0].TemplateSelectorKey);
            Assert.Equal(2, all.Item.CarouselsLiveData[0].Items.Count);
        }

        [Fact]
        public async Task NowOnTvListsTheFavouriteChannelsFirstThenTheOthersInTheirOrder()
        {
            using var stack = HomeStack.New();
            var channels = stack.Server.Store.Channels.OrderBy(c => c.OrderNumber).ToList();
            stack.Server.Store.Users.Single(u => u.Login == "anna@example.com").Playlists["favourites"] = new List<string> { channels[2].Codename };
            stack.LogIn();

            await stack.Resolve<ILiveDataRepository>().SyncNowOnTvPageAsync();

            using var page = stack.Resolve<ILiveDataDb>().Find<NowOnTvPageLiveData>(NowOnTvPageLiveData.PrimaryKeyId);
            Assert.Equal(new[] { channels[2], channels[0], channels[1] }.Select(c => c.Codename),
                page.Item.Items.Select(i => i.Program.ChannelLiveData.Codename));
            Assert.Equal(new[] { true, false, false }, page.Item.Items.Select(i => i.Program.IsFavorite));
            var now = DateTimeOffset.Now;
            Assert.All(page.Item.Items, i => Assert.True(i.Program.Start <= now && now < i.Program.Stop, i.Program.Title));
        }

        [Fact]
        public async Task TheGuideOffersTheDaysTheServerHasAGuideForWithTodaySelected()
        {
            using var stack = HomeStack.New();
            var days = await stack.Resolve<IEpgDtoRepository>().GetAvailableDaysAsync();

            stack.Resolve<ILiveDataFactory>().CreateAvailableDaysLiveData(days);

            using var guide = stack.Resolve<ILiveDataDb>().Find<TvGuideLiveData>(TvGuideLiveData.ByHoursKeyId);
            var first = stack.Server.Store.EpgFrom.ToLocalTime().Date;
            // The server's range ends exclusive: the last day offered is the last day with programmes.
            var last = stack.Server.Store.Programs.Max(p => p.Start).ToLocalTime().Date;
            Assert.Equal(Enumerable.Range(0, (last - first).Days + 1).Select(d => first.AddDays(d)), guide.Item.AvailableDays.Items.Select(d => d.DateTime));
            Assert.Equal(DateTime.Today, guide.Item.SelectedDay.DateTime);
            Assert.Equal(new[] { DateTime.Today }, guide.Item.AvailableDays.Items.Where(d => d.IsToday).Select(d => d.DateTime));
        }
    }
}
