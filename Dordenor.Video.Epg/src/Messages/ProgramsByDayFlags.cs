namespace Dordenor.Video.Epg.Messages
{
    using System;

    /// <summary>
    /// Flagi używane do zwracania informacji w ProgramByDay.
    /// </summary>
    [Flags]
    public enum ProgramsByDayFlags
    {
        /// <summary>
        /// None = 0 asks for neither list; StartDates | StopDates (3) asks for both.
        /// </summary>
        None = 0,

        /// <summary>
        /// Jeśli jest ustawiona flaga, to metoda powinna wypełniać informacjami listę StartDates.
        /// </summary>
        StartDates = 0x0001,

        /// <summary>
        /// Jeśli jest ustawiona flaga, to metoda powinna wypełniać informacjami listę StopDates.
        /// </summary>
        StopDates = 0x0002,
    }
}
