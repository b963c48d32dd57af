/*
 * Holds the figures for a recording quota tile: hours and minutes recorded, hours and minutes
 * left, a percentage, a message about remaining space, and identifying strings with an origin
 * entity id. Each setter returns early when the new value equals the stored one, and otherwise
 * stores it and calls RaisePropertyChanged with the property's name. Two read-only flags,
 * AreHoursVisible and AreMinutesVisible, are computed from the remaining hours and minutes, so the
 * setters of those values also announce the flags that depend on them.
 */
using System;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class RecordingQuotaTileModel : BaseModel, IBaseTileLiveData
    {
        private int totalRecordedHours;
        private int totalRecordedMinutes;
        private int totalLeftHours;
        private int totalLeftMinutes;
        private float percentValue;
        private string leftSpaceMessage;
        private string id;
        private string type;
        private string codename;
        private int originEntityId;
        private string fingerprint;

        /// <summary>
        /// The recorded totals feed no derived property, so their setters announce only themselves.
        /// </summary>
        public int TotalRecordedHours
        {
            get => totalRecordedHours;
            set
            {
                if (totalRecordedHours == value)
                {
                    return;
                }
                totalRecordedHours = value;
                RaisePropertyChanged(nameof(TotalRecordedHours));
            }
        }

        public int TotalRecordedMinutes
        {
            get => totalRecordedMinutes;
            set
            {
                if (totalRecordedMinutes == value)
                {
                    return;
                }
                totalRecordedMinutes = value;
                RaisePropertyChanged(nameof(TotalRecordedMinutes));
            }
        }

        /// <summary>
        /// The remaining hours drive both visibility flags: AreHoursVisible directly, and
        /// AreMinutesVisible through its fallback when hours are hidden.
        /// </summary>
        public int TotalLeftHours
        {
            get => totalLeftHours;
            set
            {
                if (totalLeftHours == value)
                {
                    return;
                }
                totalLeftHours = value;
                // The field is already updated when these calls run, so anything reading the flags
                // in response sees the new hours; dropping either call would leave that flag stale
                // after a change in hours.
                RaisePropertyChanged(nameof(AreHoursVisible));
                RaisePropertyChanged(nameof(AreMinutesVisible));
                RaisePropertyChanged(nameof(TotalLeftHours));
            }
        }

        public int TotalLeftMinutes
        {
            get => totalLeftMinutes;
            set
            {
                if (totalLeftMinutes == value)
                {
                    return;
                }
                totalLeftMinutes = value;
                // Only the minutes flag depends on minutes, so AreHoursVisible is not announced
                // here.
                RaisePropertyChanged(nameof(AreMinutesVisible));
                RaisePropertyChanged(nameof(TotalLeftMinutes));
            }
        }

        /// <summary>
        /// Zero hours left hides the hours part; any other value, negative included, shows it.
        /// </summary>
        public bool AreHoursVisible => TotalLeftHours != 0;

        /// <summary>
        /// Minutes show when they are non-zero, or when hours are hidden, so at least one part is
        /// always visible. For example, 2 h 15 m shows both, 2 h 0 m shows hours only, 0 h 40 m
        /// shows minutes only, and 0 h 0 m still shows minutes.
        /// </summary>
        public bool AreMinutesVisible => TotalLeftMinutes != 0 || !AreHoursVisible;

        /// <summary>
        /// Compared with exact float equality, so even a tiny difference in a recalculated
        /// percentage counts as a change.
        /// </summary>
        public float PercentValue
        {
            get => percentValue;
            set
            {
                if (percentValue == value)
                {
                    return;
                }
                percentValue = value;
                RaisePropertyChanged(nameof(PercentValue));
            }
        }

        public string LeftSpaceMessage
        {
            get => leftSpaceMessage;
            set
            {
                // Ordinal comparison: a change only in letter case counts as new, and null set
                // over null counts as unchanged. Id, Type, Codename and Fingerprint use the same
                // check.
                if (string.Equals(leftSpaceMessage, value, StringComparison.Ordinal))
                {
                    return;
                }
                leftSpaceMessage = value;
                RaisePropertyChanged(nameof(LeftSpaceMessage));
            }
        }

        public string Id
        {
            get => id;
            set
            {
                if (string.Equals(id, value, StringComparison.Ordinal))
                {
                    return;
                }
                id = value;
                RaisePropertyChanged(nameof(Id));
            }
        }

        public string Type
        {
            get => type;
            set
            {
                if (string.Equals(type, value, StringComparison.Ordinal))
                {
                    return;
                }
                type = value;
                RaisePropertyChanged(nameof(Type));
            }
        }

        public string Codename
        {
            get => codename;
            set
            {
                if (string.Equals(codename, value, StringComparison.Ordinal))
                {
                    return;
                }
                codename = value;
                RaisePropertyChanged(nameof(Codename));
            }
        }

        public int OriginEntityId
        {
            get => originEntityId;
            set
            {
                if (originEntityId == value)
                {
                    return;
                }
                originEntityId = value;
                RaisePropertyChanged(nameof(OriginEntityId));
            }
        }

        public string Fingerprint
        {
            get => fingerprint;
            set
            {
                if (string.Equals(fingerprint, value, StringComparison.Ordinal))
                {
                    return;
                }
                fingerprint = value;
                RaisePropertyChanged(nameof(Fingerprint));
            }
        }
    }
}
