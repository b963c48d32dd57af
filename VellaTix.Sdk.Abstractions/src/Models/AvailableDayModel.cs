/*
 * Represents a selectable day for bound views, whose identity rests on Date alone; the attribute
 * has the PropertyChanged weaver add change notifications. Equals(object), GetHashCode and both
 * operators all route through Equals(AvailableDayModel), so collections and lookups treat two
 * entries with the same Date as the same day, whatever their flags or text.
 */
using System;
using System.Collections.Generic;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.Models
{
    [AddINotifyPropertyChangedInterface]
    public class AvailableDayModel : BaseModel, IEquatable<AvailableDayModel>
    {
        public DateTimeOffset Date { get; set; }

        public bool IsCurrent { get; set; }

        public string DayString { get; set; }

        public bool IsToday { get; set; } = false;

        public bool Equals(AvailableDayModel other)
        {
            if (other is null)
            {
                return false;
            }
            // DateTimeOffset equality compares the UTC instant, so the same moment written with
            // different offsets counts as equal.
            return Date == other.Date; 
        }

        public override bool Equals(object obj)
        {
            if (obj is AvailableDayModel day)
            {
                return Equals(day);
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            var hashCode = 1101855577;
            // The hash uses only Date, matching Equals, so equal days always land in the same hash
            // bucket.
            hashCode = hashCode * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Date);
            return hashCode;
        }

        public static bool operator ==(AvailableDayModel first, AvailableDayModel second)
        {
            if (first is null)
            {
                return second is null;
            }
            return first.Equals(second);
        }
        public static bool operator !=(AvailableDayModel first, AvailableDayModel second)
        {
            if (first is null)
            {
                return !(second is null);
            }
            return !first.Equals(second);
        }
    }
}
