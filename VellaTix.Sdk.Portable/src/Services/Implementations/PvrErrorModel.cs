namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The alert shown for one recording error codename.
    /// </summary>
    public class PvrErrorModel
    {
        public string ErrorCodename { get; set; }

        public string ErrorTitle { get; set; }

        public string ErrorMessage { get; set; }

        public string ButtonOkLabel { get; set; }

        public string ButtonCancelLabel { get; set; }
    }
}
