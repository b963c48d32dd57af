/*
 * Two points as doubles, X0/Y0 and X1/Y1, with no checks on their order or range.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
    public class Coordinates
    {
        public double X0 { get; set; }

        public double Y0 { get; set; }

        public double X1 { get; set; }

        public double Y1 { get; set; }
    }
}
