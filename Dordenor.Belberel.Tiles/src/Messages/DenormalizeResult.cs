/*
 * Result of a denormalization run. It carries only the ServiceResponse fields.
 */
using Dordenor.Common;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class DenormalizeResult : ServiceResponse
    {}
}
