/*
 * Holds the member ID and member number typed on the additional-info screen and notifies only when
 * either value changes under ordinal comparison.
 */
using Dordenor.Sdk.Abstractions.Models;

namespace Alrito.Play.XF.Models
{
    public class AuthAdditionalInfoModel : BaseModel
    {
        private string memberId;
        private string memberNumber;

        public string MemberID
        {
            get => memberId;
            set
            {
                // Null and empty count as different here, so the controller's reset to null after
                // login still notifies bound fields.
                if (string.Equals(memberId, value, System.StringComparison.Ordinal)) return;
                memberId = value;
                OnPropertyChanged();
            }
        }

        public string MemberNumber
        {
            get => memberNumber;
            set
            {
                if (string.Equals(memberNumber, value, System.StringComparison.Ordinal)) return;
                memberNumber = value;
                OnPropertyChanged();
            }
        }
    }
}
