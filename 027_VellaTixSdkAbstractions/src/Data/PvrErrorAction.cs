namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// RepeatRequest is 0 and is the default.
    /// </summary>
    public enum PvrErrorAction
    {
        RepeatRequest,
        DeleteAndRepeatRequest,
        Empty
    }
}
