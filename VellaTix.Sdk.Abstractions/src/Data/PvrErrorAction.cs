namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// RepeatRequest is 0 and is the default.
    /// </summary>
    public enum PvrErrorAction
    {
        RepeatRequest,
        DeleteAndRepeatRequest,
        Empty,
        // The newer names: Cancel does nothing, Overwrite deletes the conflict and repeats.
        Cancel = Empty,
        Overwrite = DeleteAndRepeatRequest
    }
}
