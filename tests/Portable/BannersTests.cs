// Banners through the portable layer (029): BannersService -> BannersApiService -> BannersFactory ->
// the banner data services, against the stand-in's banner slots. The screen, the layout-kind mapper and
// the tiles connector are fakes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services.Implementations;
using Xunit;

namespace Tests.Portable
{
    /// <summary>
    /// Tests for banner building: two resolve the whole service chain from a stack per test and
    /// check identity, text, layout and image sizing, and one calls the VOD data service directly.
    /// </summary>
    public class BannersTests
    {
        /// <summary>
        /// Each call builds a new PortableStack whose register callback adds the banner services
        /// and fakes; tests dispose it with using.
        /// </summary>
        private static PortableStack NewStack() => new PortableStack(register: builder =>
        {
            builder.RegisterType<BannersApiService>().As<IBannersApiService>();
            builder.RegisterType<BannersService>().As<IBannersService>();
            builder.RegisterType<BannersFactory>().As<IBannersFactory>();
            // Keyed registrations mean the service resolved for WithoutContent, Vod or Ser is the
            // matching data service.
            builder.RegisterType<BannerDataService>().Keyed<IBannerDataService>(BannerDataServiceType.WithoutContent);
            builder.RegisterType<BannerVodDataService>().Keyed<IBannerDataService>(BannerDataServiceType.Vod);
            builder.RegisterType<BannerCollectionDataService>().Keyed<IBannerDataService>(BannerDataServiceType.Ser);
            // Only the panorama layout has a size service registered.
            builder.RegisterType<BannerScalableLayoutSize>().Keyed<IBannerLayoutSizeService>(CalleLinConstants.Banners.Layout.BannerPanorama);
            // A screen 360 units wide at density 2: the banner is 360 wide, and its cropped image
            // asks for 360 × 2 = 720 pixels, as the image query below checks.
            builder.RegisterInstance(Fake<IScreenDimensionsManager>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_ScreenWidthDIu"] = _ => 360d,
                ["get_DeviceDensity"] = _ => 2d,
            }));
            // The layout kind is "banner-" plus the lower-cased template, so "Carousel" becomes
            // "banner-carousel".
            builder.RegisterInstance(Fake<IBannerLayoutTemplateMapper>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetLayoutKind"] = a => "banner-" + ((string)a[0]).ToLowerInvariant(),
            }));
            // Models are made by tile type, then zipped in order with the same requested pairs to
            // copy Id and Type and set Codename with dots replaced by dashes; for example,
            // "vod.101" becomes "vod-101".
            builder.RegisterInstance(Fake<ITilesApiConnector>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetTilesAsync"] = a => Task.FromResult<IList<BaseTileDataModel>>(((IEnumerable<TileIdTypePair>)a[0])
                    .Select(p => p.Type switch
                    {
                        "vod" => new VodDataModel { Title = "The Long Road", DurationSeconds = 5400, TinyDescription = "A road film" },
                        "ser" => (BaseTileDataModel)new SeriesDataModel { Title = "Harbour Lights" },
                        _ => new BaseTileDataModel(),
                    })
                    .Zip(((IEnumerable<TileIdTypePair>)a[0]), (model, p) => { model.Id = p.Id; model.Type = p.Type; model.Codename = p.Id.Replace('.', '-'); return model; })
                    .ToList()),
            }));
            builder.RegisterInstance(Fake<IDayFormatService>.Create());
            builder.RegisterInstance(Fake<IMetadataService>.Create());
            builder.RegisterType<VellaTix.Sdk.Portable.Data.DeviceConfig>().As<VellaTix.Sdk.Abstractions.Models.IDeviceConfig>();
        });

        [Fact]
        public async Task ASlotsBannerWithoutContentIsBuiltFromTheBannersOwnFields()
        {
            using var stack = NewStack();
            // This slot holds one banner that points to no content, so it is built only from the
            // banner's own fields.
            var banners = (await stack.Resolve<IBannersService>().GetBannersAsync("landingpageguest-mobile")).ToList();

            var banner = Assert.Single(banners);
            Assert.Equal("3", banner.Id);
            Assert.Equal("banner-welcome", banner.Codename);
            Assert.Equal("Welcome", banner.Title);
            Assert.Equal("Films, series and live TV", banner.Text);
            Assert.Equal("sdk.bannerButtonSeeMore", banner.ButtonText);
            Assert.False(banner.IsButtonEnabled);
            Assert.Equal("banner-carousel", banner.MobileLayoutKind);
            Assert.Equal("Carousel", banner.Template);
            Assert.True(banner.IsGradientVisible);
            Assert.Null(banner.Content.Id);

            // Sized by the layout (the screen's width) and cropped to it in device pixels.
            Assert.Equal(360d, banner.TileWidth);
            Assert.Equal(360d, banner.ImageWidth);
            // The query is parsed rather than compared as a string, so the order of its parameters
            // does not matter.
            var query = System.Web.HttpUtility.ParseQueryString(new Uri(banner.ImageUrl).Query);
            Assert.Equal("crop", query["m"]);
            Assert.Equal("720", query["w"]);
            Assert.EndsWith("/img/banner/banner-welcome.jpg", banner.OriginalImageUrl);
        }

        [Fact]
        public async Task BannersPointingToContentCarryItsIdentityAndData()
        {
            using var stack = NewStack();
            var banners = (await stack.Resolve<IBannersService>().GetBannersAsync("mainpage-mobile")).ToList();

            Assert.Equal(new[] { "banner-long-road", "banner-harbour" }, banners.Select(b => b.Codename));
            var vod = banners[0];
            Assert.Equal(("vod.101", "vod", "vod-101"), (vod.Content.Id, vod.Content.Type, vod.Content.Codename));
            Assert.Equal("The Long Road", vod.Content.Title);
            // The fake VOD's 5400 seconds are shown as "01:30:00".
            Assert.Equal("01:30:00", vod.TimeDescription);
            Assert.Equal("Now streaming", vod.Text); // the banner's own text wins over the VOD's description
            var series = banners[1];
            // The series banner takes its content title from the fake SeriesDataModel.
            Assert.Equal(("ser.201", "ser", "Harbour Lights"), (series.Content.Id, series.Content.Type, series.Content.Title));
            // All banners of a slot share one size.
            Assert.Equal(vod.TileWidth, series.TileWidth);

            Assert.Empty(await stack.Resolve<IBannersService>().GetBannersAsync("no-such-slot"));
        }

        [Fact]
        public void AVodBannerWithoutTextOfItsOwn_ShowsTheGradientUnderTheTitlesShortDescription()
        {
            // Built directly with empty fakes, outside the stack, to test just this service.
            var service = new BannerVodDataService(Fake<IMetadataService>.Create(), Fake<IStringsService>.Create(), Fake<IScreenDimensionsManager>.Create());

            // The banner result sets only an image, so its text falls back to the VOD's
            // TinyDescription.
            var banner = service.CreateBanner(new VellaTix.Contracts.Messages.VellaTixBannerResult { ImageUrl = "http://img.example/banner.jpg" },
                new VodDataModel { Title = "The Long Road", TinyDescription = "A road film" }, "banner-carousel");

            Assert.Equal("A road film", banner.Text);
            Assert.True(banner.IsGradientVisible);
        }
    }
}
