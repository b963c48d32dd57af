/// <summary>
/// Records the Fody and PropertyChanged versions as internal constant strings.
/// </summary>
class VellaTixXF_ProcessedByFody
{
    internal const string FodyVersion = "6.6.3.0";
    internal const string PropertyChanged = "3.4.1.0";
}
