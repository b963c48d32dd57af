/*
 * One selectable day: its date, its display text, and whether it is current or today.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IAvailableDayModel
    {
        DateTimeOffset Date { get; set; }
        bool IsCurrent { get; set; }
        string DayString { get; set; }
        bool IsToday { get; set; }
    }
}
