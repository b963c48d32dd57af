/*
 * Request naming the channel Id whose connector name is wanted.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class GetConnectorNameForChannelArgs
{
    public int Id { get; set; }
}
