using System;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PropertyChanged;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetRecordingsArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public ProgramFlags ProgramFlags { get; set; }
        public int Limit { get; set; }
    }
   
    /// <summary>
    /// Response containing the list of recorded contents.
    /// </summary>
    public class GetRecordingsResponse : ServiceResponse
    {
        /// <summary>
        /// List of recordings.
        /// </summary>
        [JsonProperty(PropertyName = "rs")]
        public RecordingResult[] Recordings { get; set; }
        
        
        /// <summary>
        /// A Realm embedded object is stored only inside its parent and is never queried on its
        /// own. Preserve keeps its members from linker trimming.
        /// </summary>
        [Realms.Preserve(AllMembers = true)]
        public class RecordingResult : Realms.EmbeddedObject
        {
            /// <summary>
            /// DoNotNotify stops PropertyChanged.Fody from injecting notifications. Status and
            /// RecordingType raise theirs by hand instead.
            /// </summary>
            [JsonProperty(PropertyName = "pid"), DoNotNotify]
            public int? ProgramId { get; set; }
            
            /// <summary>
            /// Unique recording identifier.
            /// </summary>
            [JsonProperty(PropertyName = "rid"), DoNotNotify]
            public int RecordingId { get; set; }
            
            /// <summary>
            /// Id of the Recording Order whose condition this recording matched.
            /// </summary>
            [JsonProperty(PropertyName = "roid"), DoNotNotify]
            public int? RecordingOrderId { get; set; }
            
            [JsonProperty(PropertyName = "p"), DoNotNotify]
            public ProgramResultDto Program { get; set; }

            // Cannot order casted enums in Realm so using raw int for that.
            [JsonProperty(PropertyName = "s")]
            [JsonConverter(typeof(StringEnumConverter))]
            public RecordingStatus Status { get => (RecordingStatus)StatusRealmValue; set { if (Status != value) { StatusRealmValue = (int) value; RaisePropertyChanged(); } } }

            /// <summary>
            /// The stored int behind Status. The Status setter writes only on change, so assigning
            /// the current value needs no Realm write transaction. Persisted numeric enum values
            /// must stay stable.
            /// </summary>
            [DoNotNotify]
            private int StatusRealmValue { get; set; }

            /// <summary>
            /// Type of the recording. Used specifically for QuickRecordings. Other types may be used in the future.
            /// </summary>
            public RecordingType RecordingType { get => (RecordingType)RecordingTypeRealmValue; set { if (RecordingType != value) { RecordingTypeRealmValue = (int) value; RaisePropertyChanged(); } } }

            /// <summary>
            /// The stored int behind RecordingType. Unlike Status, RecordingType has no
            /// JsonProperty or StringEnumConverter, so Newtonsoft.Json uses the key "RecordingType"
            /// and a number.
            /// </summary>
            [DoNotNotify]
            private int RecordingTypeRealmValue { get; set; }
            
            /// <summary>
            /// Actual recording start time. This varies from Program.StartTime based on the offsets
            /// provided in the Recording Order.
            /// </summary>
            [JsonProperty(PropertyName = "st"), DoNotNotify]
            public DateTimeOffset Start { get; set; }
            
            /// <summary>
            /// Actual recording stop time. This varies from Program.StopTime based on the offsets
            /// provided in the Recording Order.
            /// </summary>
            [JsonProperty(PropertyName = "sto"), DoNotNotify]
            public DateTimeOffset Stop { get; set; }
            
            /// <summary>
            /// Tells by which device has this recording been scheduled.
            /// </summary>
            [DoNotNotify]
            public DeviceResult Device { get; set; }
            
            /// <summary>
            /// Tells until when this recording will be retained. This is primarily useful for NPVR recordings.
            /// May be null if the value is not set. LPVR recordings will simply have this property null.
            /// </summary>
            [DoNotNotify]
            public DateTimeOffset? RetentionTime { get; set; }

            /// <summary>
            /// Realm and Newtonsoft.Json build instances through this parameterless constructor.
            /// Preserve keeps it from being trimmed.
            /// </summary>
            [Realms.Preserve]
            public RecordingResult()
            {
                
            }
        }
    }
}
