// Rules of the services the start, the login and the home resolve (029): who may play what and the
// TV-day labels.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using Xunit;

namespace Tests.Portable
{
    /// <summary>
    /// Checks play permissions and TV-day labels on services built directly from fakes, without a
    /// container or server.
    /// </summary>
    public class StartServicesTests
    {
        /// <summary>
        /// Builds an answer that ignores its arguments and always returns the given value.
        /// </summary>
        private static Func<object[], object> Returns(object value) => _ => value;

        [Fact]
        public async Task TilesArePlayableByPackageRegionAndCatchupWindow()
        {
            var now = DateTimeOffset.Now;
            // A logged-in user holding a current "basic" product and an "expired" one whose range
            // ended a day ago.
            var userManager = Fake<IUserManager>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_IsLoggedIn"] = Returns(true),
                ["get_UserProfile"] = Returns(new GetProfileResponse
                {
                    Products = new List<UserRightResult>
                    {
                        new UserRightResult { ProductCodename = "basic", DateFrom = now.AddDays(-1), DateTo = now.AddDays(1) },
                        new UserRightResult { ProductCodename = "expired", DateFrom = now.AddDays(-9), DateTo = now.AddDays(-1) },
                    }
                }),
            });
            // Every region is allowed, so only package and time rules decide the results below.
            var regions = Fake<IRegionManager>.Create(new Dictionary<string, Func<object[], object>> { ["IsRegionAllowed"] = Returns(true) });
            // Channel 7 is in the package with a playable stream; every programme below is on
            // channel 7.
            var channels = Fake<IChannelStatusService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetChannelStatusAsync"] = Returns(Task.FromResult(new Dictionary<int, ChannelStatusResponse>
                {
                    [7] = new ChannelStatusResponse { IsAllowedInPackage = true, HasPlayableStream = true },
                })),
            });
            // Built directly from the fakes; the last three constructor arguments are null.
            var service = new PermissionService(userManager, regions, channels, null, null, null);

            // A VOD tile sold by one product codename.
            IBaseTileModel Vod(string codename, string product) => Fake<IVodAssetPermissionModel>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_Codename"] = Returns(codename),
                ["get_ProductCodenames"] = Returns(new List<string> { product }),
            });
            // A catch-up-enabled programme on channel 7; catchupTo is null for programmes that
            // have not yet ended.
            IBaseTileModel Programme(string codename, DateTimeOffset start, DateTimeOffset stop, DateTimeOffset? catchupTo) =>
                Fake<IEpgAssetPermissionModel>.Create(new Dictionary<string, Func<object[], object>>
                {
                    ["get_Codename"] = Returns(codename),
                    ["get_ChannelId"] = Returns(7),
                    ["get_Start"] = Returns(start),
                    ["get_Stop"] = Returns(stop),
                    ["get_IsCatchupEnabled"] = Returns(true),
                    ["get_CatchupAvailableTo"] = Returns(catchupTo),
                });

            // Results come back keyed by tile codename.
            var permissions = await service.CheckUserPermissionAsync(new[]
            {
                Vod("in-package", "basic"), Vod("expired-product", "expired"),
                Programme("running", now.AddMinutes(-10), now.AddMinutes(20), null),
                Programme("catchup", now.AddHours(-3), now.AddHours(-2), now.AddDays(1)),
                Programme("catchup-over", now.AddHours(-3), now.AddHours(-2), now.AddMinutes(-1)),
                Programme("future", now.AddHours(1), now.AddHours(2), null),
            });

            Assert.True(permissions["in-package"].CanPlay);
            // The product's DateTo is a day past, so the VOD is outside the package and cannot
            // play.
            Assert.False(permissions["expired-product"].IsAllowedInPackage);
            Assert.False(permissions["expired-product"].CanPlay);
            Assert.True(permissions["running"].CanPlay);
            // Ended two hours ago with catch-up open until tomorrow, so it can be played.
            Assert.True(permissions["catchup"].CanPlay);
            // Same times, but the catch-up window closed a minute ago.
            Assert.False(permissions["catchup-over"].CanPlay);
            // Starts in an hour, so it is neither on air nor a catch-up.
            Assert.False(permissions["future"].CanPlay);
        }

        [Fact]
        public void DayLabelsFollowTheTvDay()
        {
            // Format returns its key, so labels are compared as keys.
            var strings = Fake<IStringsService>.Create(new Dictionary<string, Func<object[], object>> { ["Format"] = args => args[0] });
            var service = new DayFormatService(strings);
            // With a TV day starting at 05:00, 02:00 of the next calendar day is still "today".
            var tvToday = DateTime.Now.AddHours(-5).Date;
            // 02:00 of the next calendar day is before 05:00, so it still belongs to tvToday.
            var lateNight = new DateTimeOffset(tvToday.AddDays(1).AddHours(2));
            // Noon of the next calendar day falls in the following TV day.
            var tomorrowNoon = new DateTimeOffset(tvToday.AddDays(1).AddHours(12));

            Assert.Equal("sdk.today", service.GetAssetDay(lateNight, lateNight.AddHours(1), 5));
            Assert.Equal("sdk.tomorrow", service.GetAssetDay(tomorrowNoon, tomorrowNoon.AddHours(1), 5));
            // Non-dynamic with the year hidden and the hour added gives day and month, then a
            // comma and the start time.
            Assert.Equal(tomorrowNoon.ToString("dd.MM") + ", 12:00",
                service.GetAssetDay(tomorrowNoon, tomorrowNoon.AddHours(1), 5, isDynamic: false, hideYear: true, addHour: true));
        }
    }
}
