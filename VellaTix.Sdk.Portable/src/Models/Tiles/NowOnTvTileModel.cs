/*
 * Models a now-on-TV tile built around two assets, with the current one held in FirstAsset.
 * Timing, progress, rating and asset-type members forward to FirstAsset, so replacing it notifies
 * each of those dependents, and the progress and asset-type setters write through to it.
 * Navigation parameters are rebuilt on every read. Appeared and Clean let the owner fire the
 * ControlAppeared and CleanRequested handlers.
 */
namespace VellaTix.Sdk.Portable.Models.Tiles
{
    using System;
    using Abstractions.Data;
    using Abstractions.Models;
    using Data;
    
    public class NowOnTvTileModel :
        TalladexBaseTileModel,
        IEpgAssetPermissionModel,
        IEpgAssetRecordingStatusModel,
        ITileTiming,
        ITileProgress,
        IAssetType,
        IFirstAssetModel,
        ISecondAssetModel
    {
        /// <summary>
        /// These are public delegate fields rather than events, so any holder can overwrite or
        /// clear them. Clean invokes this one only when it is set.
        /// </summary>
        public EventHandler CleanRequested;

        public EventHandler ControlAppeared;

        string name;
        public string Name
        {
            get => name;
            set
            {
                if (string.Equals(name, value, StringComparison.Ordinal))
                {
                    return;
                }

                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        bool hideInEpg;
        public bool HideInEpg
        {
            get => hideInEpg;
            set
            {
                if (hideInEpg == value)
                {
                    return;
                }

                hideInEpg = value;
                // GoToChannelParameter is derived from HideInEpg, so it is notified as well;
                // bindings then reread it and get an instance carrying the new flag.
                OnPropertyChanged(nameof(GoToChannelParameter));
                OnPropertyChanged(nameof(HideInEpg));
            }
        }

        /// <summary>
        /// Each read builds a new instance from the base ChannelCodename, HideInEpg and a fixed
        /// true.
        /// </summary>
        public GoToChannelParameter GoToChannelParameter => new GoToChannelParameter(this.ChannelCodename, this.HideInEpg, true);

        /// <summary>
        /// This has no field of its own: reads and writes go straight to FirstAsset, so the value
        /// follows whichever asset is current.
        /// </summary>
        AssetType IAssetType.AssetType
        {
            get => FirstAsset.AssetType;
            set
            {
                if (AssetType == value)
                {
                    return;
                }

                FirstAsset.AssetType = value;
                OnPropertyChanged(nameof(AssetType));
            }
        }

        AssetModel firstAsset;
        public AssetModel FirstAsset
        {
            get => firstAsset;
            set
            {
                if (Equals(firstAsset, value))
                {
                    return;
                }

                // Every member forwarded from FirstAsset is notified here, because replacing the
                // asset changes all of them without their own setters running.
                firstAsset = value;
                OnPropertyChanged(nameof(AssetType));
                OnPropertyChanged(nameof(FirstAssetParameter));
                OnPropertyChanged(nameof(AgeRating));
                OnPropertyChanged(nameof(IsAdultContent));
                OnPropertyChanged(nameof(IsCurrent));
                OnPropertyChanged(nameof(Start));
                OnPropertyChanged(nameof(Stop));
                OnPropertyChanged(nameof(WatchingProgress));
                OnPropertyChanged(nameof(ProgressSeconds));
                OnPropertyChanged(nameof(FirstAsset));
            }
        }
        /// <summary>
        /// Reads FirstAsset.Id directly, so FirstAsset must be non-null here. A null SecondAsset
        /// yields a parameter with a null Id through the null-conditional.
        /// </summary>
        public BelberelNavigationModel FirstAssetParameter => new BelberelNavigationModel(FirstAsset.Id);

        AssetModel secondAsset;
        public AssetModel SecondAsset
        {
            get => secondAsset;
            set
            {
                if (Equals(secondAsset, value))
                {
                    return;
                }

                secondAsset = value;
                OnPropertyChanged(nameof(SecondAssetParameter));
                OnPropertyChanged(nameof(SecondAsset));
            }
        }

        public BelberelNavigationModel SecondAssetParameter => new BelberelNavigationModel(SecondAsset?.Id);

        public override int? AgeRating => FirstAsset.AgeRating;

        public override bool IsAdultContent => FirstAsset.IsAdultContent;

        bool ITileProgress.IsCurrent => FirstAsset.IsCurrent;

        DateTimeOffset ITileTiming.Start => FirstAsset.Start;

        DateTimeOffset ITileTiming.Stop => FirstAsset.Stop;

        double ITileProgress.WatchingProgress
        {
            get => FirstAsset.WatchingProgress;
            set
            {
                // Exact double comparison: only an identical value skips the write-through and the
                // notification.
                if (WatchingProgress == value)
                {
                    return;
                }

                FirstAsset.WatchingProgress = value;
                OnPropertyChanged(nameof(WatchingProgress));
            }
        }

        double ITileProgress.ProgressSeconds
        {
            get => FirstAsset.ProgressSeconds;
            set
            {
                if (ProgressSeconds == value)
                {
                    return;
                }

                FirstAsset.ProgressSeconds = value;
                OnPropertyChanged(nameof(ProgressSeconds));
            }
        }

        public NowOnTvTileModel()
        {
            // Both assignments go through the setters, so they raise notifications, and the
            // non-null FirstAsset keeps the forwarding getters from throwing.
            FirstAsset = new AssetModel();
            SecondAsset = new AssetModel();
        }

        public void Appeared()
        {
            this.ControlAppeared?.Invoke(this, EventArgs.Empty);
        }

        public void Clean()
        {
            this.CleanRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
