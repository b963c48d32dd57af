/*
 * Shows one Label per FormattedString in a bound ThreadSafeObservableCollection, stacked by the
 * StackLayout base. Assigning Items runs a property-changed callback that detaches the old
 * collection, clears the children, subscribes to the new collection and adds a label for each item
 * in a snapshot of it. After that, Add and Remove notifications from the collection add or remove
 * matching labels. The rebuild and the incremental handler both take the per-instance semaphore,
 * so they never interleave. Disposing the control disposes the semaphore and unsubscribes from the
 * current collection.
 */
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Portable.Extensions;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    public class LabelListControl : StackLayout, IDisposable
    {
        /// <summary>
        /// Set by Dispose(bool) so that Clean runs at most once per instance, and only when
        /// disposing is true.
        /// </summary>
        protected bool disposed;
        /// <summary>
        /// Each instance of this control has its own gate. Rebuilds and incremental updates of one
        /// instance run one at a time.
        /// </summary>
        private readonly SemaphoreSlim itemSourceSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Bindable property definition of <see cref="ItemTextColor"/> property.
        /// </summary>
        public static BindableProperty ItemTextColorProperty = BindableProperty
            .Create(
                propertyName: nameof(ItemTextColor),
                returnType: typeof(Color),
                declaringType: typeof(LabelListControl),
                defaultValue: Color.Gray);

        /// <summary>
        /// <see cref="ItemFontSize"/>
        /// </summary>
        public static BindableProperty ItemFontSizeProperty = BindableProperty
            .Create(
                propertyName: nameof(ItemFontSize),
                returnType: typeof(double),
                declaringType: typeof(LabelListControl),
                defaultValue: 14.0);

        /// <summary>
        /// <see cref="Items"/>
        /// </summary>
        public static readonly BindableProperty ItemsProperty = BindableProperty
            .Create(
                propertyName: nameof(Items),
                returnType: typeof(ThreadSafeObservableCollection<FormattedString>),
                declaringType: typeof(LabelListControl),
                defaultValue: default(ThreadSafeObservableCollection<FormattedString>),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: async (control, oldValue, newValue) =>
                {
                    var selfControl = control as LabelListControl;
                    // The old collection is unsubscribed before the null checks, so setting Items
                    // to null still stops its notifications from reaching this control.
                    if ((oldValue as ThreadSafeObservableCollection<FormattedString>) is ThreadSafeObservableCollection<FormattedString> inputCollection)
                    {
                        inputCollection.CollectionChanged -= selfControl.CollectionChangedAsync;
                    }

                    // When the new value is null or of another type, the callback returns here and
                    // leaves the existing labels in place.
                    if (selfControl?.Children == null || !(newValue is ThreadSafeObservableCollection<FormattedString> newCollection))
                    {
                        return;
                    }

                    try
                    {
                        // Waiting before clearing lets any incremental update already holding the
                        // gate finish first, so it cannot add labels into a half-built list.
                        await selfControl.itemSourceSemaphore.WaitAsync();
                        selfControl.Children.Clear();
                        // A change raised after this subscription runs its handler, which then
                        // waits on the gate that is still held, so it is applied only after the
                        // snapshot's labels. ToList copies the items so the loop does not
                        // enumerate the live collection.
                        newCollection.CollectionChanged += selfControl.CollectionChangedAsync;
                        foreach (var item in newCollection.ToList())
                        {
                            selfControl.AddItem(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are handed to SendToSentry and not rethrown, because nothing
                        // awaits this async callback.
                        ex.SendToSentry();
                    }
                    finally
                    {
                        // Releasing in finally frees the gate even when the rebuild throws, so
                        // later updates are not blocked.
                        selfControl.itemSourceSemaphore.Release();
                    }
                });

        /// <summary>
        /// <see cref="ItemTextColorProperty"/>
        /// </summary>
        public Color ItemTextColor
        {
            get { return (Color)GetValue(ItemTextColorProperty); }
            set
            {
                // Equal values return early, so no second property-changed notification fires.
                // AddItem copies this value onto each label when it is created, so a change here
                // affects only labels added afterwards.
                if (Equals(ItemTextColor, value))
                    return;

                SetValue(ItemTextColorProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// <see cref="ItemFontSizeProperty"/>
        /// </summary>
        public double ItemFontSize
        {
            get { return (double)GetValue(ItemFontSizeProperty); }
            set
            {
                if (ItemFontSize == value)
                    return;

                SetValue(ItemFontSizeProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The default is Font.Default.FontFamily, and new labels use it until a family is set.
        /// </summary>
        public static BindableProperty ItemFontFamilyProperty = BindableProperty.Create(
            nameof(ItemFontFamily),
            typeof(string),
            typeof(LabelListControl),
            Font.Default.FontFamily,
            BindingMode.OneWay
        );
        /// <summary>
        /// <see cref="ItemsProperty"/>
        /// </summary>
        public ThreadSafeObservableCollection<FormattedString> Items
        {
            get { return (ThreadSafeObservableCollection<FormattedString>)GetValue(ItemsProperty); }
            set
            {
                if (Equals(Items, value))
                    return;
                SetValue(ItemsProperty, value);
                OnPropertyChanged();
            }
        }

        public string ItemFontFamily
        {
            get { return (string)GetValue(ItemFontFamilyProperty); }
            set
            {
                if (string.Equals(ItemFontFamily, value, StringComparison.Ordinal))
                    return;

                SetValue(ItemFontFamilyProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Being async void, this handler is never awaited by the collection, so every exception is
        /// caught inside it. Only Add and Remove change the labels. Reset, Replace and Move fall
        /// into the default branch and leave the children as they were.
        /// </summary>
        private async void CollectionChangedAsync(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this is LabelListControl selfControl)
            {
                try
                {
                    await itemSourceSemaphore.WaitAsync();
                    switch (e.Action)
                    {
                        case NotifyCollectionChangedAction.Add:
                            // New labels are always appended at the end, whatever index the event
                            // reports for the new items.
                            foreach (var item in e?.NewItems?.OfType<FormattedString>())
                            {
                                selfControl.AddItem(item);
                            }
                            break;
                        case NotifyCollectionChangedAction.Remove:
                            foreach (var item in e?.OldItems?.OfType<FormattedString>())
                            {
                                selfControl.RemoveItem(item);
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ex.SendToSentry();
                }
                finally
                {
                    itemSourceSemaphore.Release();
                }
            }
        }

        /// <summary>
        /// Null items are skipped, so Children can hold fewer labels than the collection holds
        /// items.
        /// </summary>
        private void AddItem(FormattedString item)
        {
            if (item == null)
                return;

            var label = new Label()
            {
                FormattedText = item,
                TextColor = ItemTextColor,
                FontSize = ItemFontSize,
                FontFamily = ItemFontFamily
            };

            Children.Add(label);
        }

        private void RemoveItem(FormattedString item)
        {
            if (item == null || Children == null)
                return;

            // Only the first label whose FormattedText is Equal to the item is removed. For
            // example, with two labels built from the same item, removing that item once leaves
            // one label.
            var label = Children.FirstOrDefault(x => (x as Label).FormattedText.Equals(item));
            if (label != null)
                Children.Remove(label);
        }

        public void Dispose()
        {
            // Cleanup runs through Dispose(true), and suppressing finalization follows the usual
            // dispose pattern.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    Clean();
                }

                disposed = true;
            }
        }

        protected virtual void Clean()
        {
            // The semaphore is disposed first, so with a null Items only that step runs before the
            // return.
            itemSourceSemaphore.Dispose();
            if (Items == null)
            {
                return;
            }

            Items.CollectionChanged -= CollectionChangedAsync;
        }
    }
}
