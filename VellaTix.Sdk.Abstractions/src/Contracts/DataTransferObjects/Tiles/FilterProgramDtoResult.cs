/*
 * Stores, under a channel codename primary key, the program tiles for that channel and the time
 * ranges they belong to, as a Realm object.
 */
using System.Collections.Generic;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    public class FilterProgramDtoResult : RealmObject
    {
        private string channelCodename;

        private IList<BaseProgramTileResultDto> basePrograms;

        [Preserve]
        public FilterProgramDtoResult()
        {
        }

        [PrimaryKey]
        [PropertyChanged.DoNotNotify]
        [Preserve]
        public string ChannelCodename
        {
            get => IsManaged ? (string) GetValue(nameof(ChannelCodename)) : channelCodename;

            set
            {
                if (!IsManaged)
                {
                    channelCodename = value;
                    RaisePropertyChanged(nameof(ChannelCodename));
                }
                else
                {
                    // Managed objects set the primary key through SetValueUnique, while unmanaged
                    // ones use the backing field and raise the notification.
                    SetValueUnique(nameof(ChannelCodename), value);
                }
            }
        }

        
        [Preserve]
        public IList<BaseProgramTileResultDto> BasePrograms => basePrograms ?? (basePrograms = GetListValue<BaseProgramTileResultDto>(nameof(BasePrograms)));
        private IList<FilterProgramRange> timeRanges;
        [Preserve]
        public IList<FilterProgramRange> TimeRanges => timeRanges ?? (timeRanges = GetListValue<FilterProgramRange>(nameof(TimeRanges)));

    }
}
