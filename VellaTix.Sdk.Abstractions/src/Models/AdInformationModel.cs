namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// The popup that tells the viewer an advert is coming.
    /// </summary>
    public class AdInformationModel : BaseModel
    {
        public bool IsAdPopupVisible { get; set; }
        public string MessageText { get; set; }
    }
}
