/*
 * Sort direction; Asc has the implicit value 0 and Desc 1.
 */
namespace Dordenor.Belberel.Tiles.Messages
{
    public enum SortDirection
    {
        Asc,
        Desc
    }
}
