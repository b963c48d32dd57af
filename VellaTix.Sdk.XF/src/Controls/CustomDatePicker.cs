using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A date picker that hands the accepted date to its callbacks (the Android CustomDatePickerRenderer
    /// invokes them when a date is selected).
    /// </summary>
    public class CustomDatePicker : DatePicker
    {
        public Action<DateTime> OnAcceptAction { get; set; }
        public Func<DateTime, Task> OnAcceptActionAsync { get; set; }
    }
}
