namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    /// <summary>
    /// A programme of a recording.
    /// </summary>
    public class ProgramResultDto
    {
        public string Codename { get; set; }
    }
}
