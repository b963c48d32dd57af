/*
 * Named time periods, Total through Day, each pinned to an explicit integer.
 */
namespace Dordenor.Belberel.Tiles.Common
{
    public enum TimePeriod
    {
        Total = 0,
        Year = 1,
        Month = 2,
        Week = 3, 
        Day = 4
    }
}
