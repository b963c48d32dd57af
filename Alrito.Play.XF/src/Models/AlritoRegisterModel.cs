/*
 * Registration model that extends RegisterModel with a member ID, a member number, a flag for
 * showing the member section and a list of member options. Every setter returns early when the
 * value is unchanged and raises RaisePropertyChanged only on a real change.
 */
using Dordenor.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Models;

namespace Alrito.Play.XF.Models
{
    public class AlritoRegisterModel : RegisterModel
    {
        private string memberId;
        private string memberNumber;
        private bool isMemberSectionVisible;
        /// <summary>
        /// The options the member section can present; replacing the list notifies bindings, but
        /// edits made inside the existing list do not pass through this setter.
        /// </summary>
        private ThreadSafeObservableCollection<IsMemberChangeItem> isMemberOptionsList;

        public string MemberID
        {
            get => memberId;
            set
            {
                // The comparison is ordinal, so a change in letter case counts as a change, and
                // null and "" are treated as different values.
                if (string.Equals(memberId, value, System.StringComparison.Ordinal)) return;
                memberId = value;
                RaisePropertyChanged();
            }
        }

        public string MemberNumber
        {
            get => memberNumber;
            set
            {
                if (string.Equals(memberNumber, value, System.StringComparison.Ordinal)) return;
                memberNumber = value;
                RaisePropertyChanged();
            }
        }

        public bool IsMemberSectionVisible
        {
            get => isMemberSectionVisible;
            set
            {
                if (isMemberSectionVisible == value) return;
                isMemberSectionVisible = value;
                RaisePropertyChanged();
            }
        }

        public ThreadSafeObservableCollection<IsMemberChangeItem> IsMemberOptionsList
        {
            get => isMemberOptionsList;
            set
            {
                // Equals decides whether to notify, so assigning the instance already held raises
                // nothing.
                if (Equals(isMemberOptionsList, value)) return;
                isMemberOptionsList = value;
                RaisePropertyChanged();
            }
        }
    }
}
