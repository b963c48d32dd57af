/*
 * Keeps one CompositeDisposable for page code to fill with subscriptions. When the attached page
 * disappears, the container is cleared, so its current members are disposed but it stays usable;
 * when the behavior is detached, the container itself is disposed. The container is created on
 * first read and can be replaced by assignment.
 */
using System;
using System.Reactive.Disposables;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Behaviors
{
    internal class PageAutoReleaseSubscribersBehavior : Behavior<ContentPage>
    {
        private CompositeDisposable _subscriber;

        /// <summary>
        /// A read never returns null, because the getter creates a container on demand; assigning
        /// null only makes the next read create a fresh one.
        /// </summary>
        public CompositeDisposable Controller
        {
            get
            {
                if (_subscriber == null)
                    _subscriber = new CompositeDisposable();

                return _subscriber;
            }

            set => _subscriber = value;
        }

        protected override void OnAttachedTo(ContentPage bindable)
        {
            if (Controller == null)
                EmitHelper.LogException(new ArgumentNullException(nameof(Controller)), 
                    $"{nameof(PageAutoReleaseSubscribersBehavior)}: Controller should not be null!");

            base.OnAttachedTo(bindable);
            bindable.Disappearing += OnPageDisappearing;
        }

        protected override void OnDetachingFrom(ContentPage bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.Disappearing -= OnPageDisappearing;

            // After this Dispose, Rx disposes anything later added to the same container at once,
            // unlike after the Clear done on disappearing.
            if (Controller != null && !Controller.IsDisposed)
                Controller.Dispose();
        }

        private void OnPageDisappearing(object sender, EventArgs e)
        {
            // Clear disposes the current subscriptions but keeps the container usable, so
            // subscriptions added after the page reappears stay active.
            Controller.Clear();
        }
    }
}
