/*
 * Holds a settable ICommand for changing the subscription plan.
 */
using System.Windows.Input;

namespace VellaTix.Sdk.Portable.Infrastructure.InAppBilling
{
    public interface IChangeSubscriptionController
    {
        ICommand ChangeSubscriptionPlanCommand { get; set; }
    }
}
