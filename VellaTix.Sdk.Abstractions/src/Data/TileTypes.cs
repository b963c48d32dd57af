namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// A tile type of the backend and the layout its tiles get.
    /// </summary>
    public class TileTypes
    {
        public TileTypes(string backendType, string layoutKind)
        {
            BackendType = backendType;
            LayoutKind = layoutKind;
        }

        public string BackendType { get; }
        public string LayoutKind { get; }
    }
}
