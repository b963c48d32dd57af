/*
 * Describes one time window with an optional cap on the number of programs. It is a Realm embedded
 * object, so it is stored inside a parent record's list and not on its own. Like the other
 * records, each property uses its field while unmanaged and the Realm accessors once managed.
 */
using System;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    public class FilterProgramRange : EmbeddedObject
    {
        private DateTimeOffset from;

        private DateTimeOffset to;

        private int? programsLimit;

        [Preserve]
        public FilterProgramRange()
        {
        }

        /// <summary>
        /// The arguments come in the order To, From, limit, which is the reverse of the property
        /// order, so callers must pass the end time first.
        /// </summary>
        public FilterProgramRange(DateTimeOffset timeTo, DateTimeOffset timeFrom, int? programsLimit)
        {
            To = timeTo;
            From = timeFrom;
            ProgramsLimit = programsLimit;
        }

        [PropertyChanged.DoNotNotify]
        [Preserve]
        public DateTimeOffset From
        {
            get => IsManaged ? (DateTimeOffset)GetValue(nameof(From)) : from;
            set
            {
                if (!IsManaged)
                {
                    from = value;
                    RaisePropertyChanged(nameof(From));
                }
                else
                {
                    SetValue(nameof(From), value);
                }
            }
        }

        [PropertyChanged.DoNotNotify]
        [Preserve]
        public DateTimeOffset To
        {
            get => IsManaged ? (DateTimeOffset)GetValue(nameof(To)) : to;
            set
            {
                if (!IsManaged)
                {
                    to = value;
                    RaisePropertyChanged(nameof(To));
                }
                else
                {
                    SetValue(nameof(To), value);
                }
            }
        }

        [PropertyChanged.DoNotNotify]
        [Preserve]
        public int? ProgramsLimit
        {
            // The value is nullable in storage too, and the cast to int? carries a stored null
            // through unchanged.
            get => IsManaged ? (int?) GetValue(nameof(ProgramsLimit)) : programsLimit;
            set
            {
                if (!IsManaged)
                {
                    programsLimit = value;
                    RaisePropertyChanged(nameof(ProgramsLimit));
                }
                else
                {
                   SetValue(nameof(ProgramsLimit), value);
                }
            }
        }
    }
}
