/*
 * Runs one player event. ExecutePlayerEventAsync stores the cancellation token, builds a string
 * dictionary that describes the event, logs it as a Sentry breadcrumb and then awaits the
 * subclass's PlayerEventActionAsync, in that order. CanCancel and CanInvokeAfter answer per event
 * key by checking lists that subclasses supply. The generic variant stores its parameter before
 * running, so its dictionary can include that parameter as JSON.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Sentry.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    public abstract class BasePlayerEvent : IPlayerEvent
    {
        protected virtual IEnumerable<string> CanCancelEnumerable => null;
        protected virtual IEnumerable<string> CantInvokeAfter => null;

        /// <summary>
        /// These three keys count for every event, on top of whatever CanCancelEnumerable adds.
        /// </summary>
        private IEnumerable<string> alwaysCanCancel => new[]
            {
                "DestroyPlayerScope", "OnAppPaused", "OnIncommingCallRing"
            };

        protected Dictionary<string, string> DataDictionary;

        public bool CanCancel(string playerEventKey)
        {
            // The always-cancellable keys cancel every event, also one that defines no cancellable
            // list.
            return CanCancelEnumerable != null && CanCancelEnumerable.Contains(playerEventKey) || alwaysCanCancel.Contains(playerEventKey);
        }

        public bool CanInvokeAfter(string playerEventKey)
        {
            // A null list excludes no key, so any key gives true; otherwise a key found in the
            // list gives false.
            return CantInvokeAfter == null || CantInvokeAfter != null && !CantInvokeAfter.Contains(playerEventKey);
        }

        protected CancellationToken CancellationToken { get; private set; }

        public async Task ExecutePlayerEventAsync(CancellationToken cancellationToken)
        {
            // This must be set before PlayerEventActionAsync runs, because WaitForActionAsync
            // reads it.
            CancellationToken = cancellationToken;
            DeclareDataDictionary();
            LogSentryBreadcrumb();

            await PlayerEventActionAsync();
        }

        protected virtual void DeclareDataDictionary()
        {
            DataDictionary = new Dictionary<string, string>
            {
                { "type", GetType().ToString() },
                { "hash", GetHashCode().ToString() }
            };
        }


        protected async Task WaitForActionAsync(params Task[] task)
        {
            // This finishes when all tasks are done or the token is canceled, whichever comes
            // first. Task.WhenAny does not rethrow a failure of the tasks it waits on.
            await Task.WhenAny(Task.WhenAll(task), CancellationToken.WhenCanceled());
        }

        protected abstract Task PlayerEventActionAsync();

        private void LogSentryBreadcrumb()
        {
            // Any failure while logging the breadcrumb is swallowed, so logging cannot stop the
            // event from running.
            try
            {
                BreadcrumbUtil.LogBreadcrumb(new Breadcrumb("player.event")
                {
                    Level = BreadcrumbLevel.Info,
                    Data = DataDictionary
                });
            }
            catch (Exception)
            {
            }
        }
    }

    public abstract class BasePlayerEvent<T> : BasePlayerEvent, IPlayerEvent<T>
    {
        protected T Parameter { get; private set; }

        public async Task ExecutePlayerEventAsync(CancellationToken cancellationToken, T parameter)
        {
            // Set before the base call because DeclareDataDictionary, which that call runs, reads
            // Parameter.
            Parameter = parameter;
            await ExecutePlayerEventAsync(cancellationToken);
        }

        protected override void DeclareDataDictionary()
        {
            DataDictionary = new Dictionary<string, string>
            {
                { "parameter", Parameter != null ? JsonConvert.SerializeObject(Parameter) : null },
                { "type", GetType().ToString() },
                { "hash", GetHashCode().ToString() }
            };
        }
    }
}
