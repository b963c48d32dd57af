/*
 * Request naming the asset Id whose connector name is wanted.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class GetConnectorNameForAssetArgs
{
    public int Id { get; set; }
}
