// Network recordings through the portable layer (029): scheduling and the quota via PvrApiService,
// QuotaApiService and the response handler, against the server stand-in's rules.
using System;
using System.Linq;
using System.Threading.Tasks;
using Dordenor.Common;
using VellaTix.Sdk.Abstractions.Services;
using Xunit;
using ScheduleRecordingArgs = Dordenor.Video.Pvr.Messages.ScheduleRecordingArgs;

namespace Tests.Portable
{
    public class RecordingsTests
    {
        [Fact]
        public async Task SchedulingFillsTheQuotaAndRefusesRepeatsAndEndedProgrammes()
        {
            using var stack = new PortableStack();
            stack.LogIn();
            var pvr = stack.Resolve<IPvrApiService>();
            var handler = stack.Resolve<IResponseHandler>();
            var quota = stack.Resolve<IQuotaApiService>();
            var now = DateTimeOffset.UtcNow;
            var coming = stack.Server.Store.Programs.First(p => p.Channel.Npvr && p.Start > now);
            var ended = stack.Server.Store.Programs.First(p => p.Channel.Npvr && p.Stop < now);

            async Task<(bool Ok, string Codename)> Schedule(string codename)
            {
                var response = await pvr.ScheduleRecordingAsync(new ScheduleRecordingArgs { EpgId = new ExternalEntityIdentifier { Codename = codename } });
                var ok = false;
                await handler.HandleAsync(response, () => ok = true, () => { });
                return (ok, response.ApiResponse?.Result?.MessageCodename);
            }

            Assert.Equal((true, null), await Schedule(coming.Codename));
            var used = (await quota.GetQuotaAsync(new VellaTix.Sdk.Abstractions.Contracts.Messages.GetQuotaArgs())).ApiResponse;
            Assert.Equal(coming.DurationSeconds, (int)used.ScheduledValue);

            Assert.Equal((false, "recording_exists"), await Schedule(coming.Codename));
            Assert.Equal((false, "program_ended"), await Schedule(ended.Codename));
        }
    }
}
