/*
 * One offered quota threshold: its value and a description.
 */
using Dordenor.Common;
using Newtonsoft.Json;

namespace Dordenor.Video.Pvr.Messages;

public class ThresholdOption
{
    public int Value { get; set; }
    public string Description { get; set; }
}
