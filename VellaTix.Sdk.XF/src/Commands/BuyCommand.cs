/*
 * Runs a purchase for one BuyProductModel through the injected IBuyCommandHandler. It brackets the
 * purchase with PaymentStarted and PaymentFinished messages, which BuyProductController turns into
 * its loading state. It also sets the model's IsBuyCommandRequested flag for the duration, and
 * CanExecute reads that flag to refuse the same model while its purchase is under way.
 */
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Services;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Commands
{
    public class BuyCommand : AsyncCommand<BuyProductModel>
    {
        private readonly IBuyCommandHandler buyCommandHandler;

        public BuyCommand(IBuyCommandHandler buyCommandHandler)
            => this.buyCommandHandler = buyCommandHandler;

        public override async Task ExecuteAsync(BuyProductModel product)
        {
            const string PaymentStartedMessage = "PaymentStarted";
            MessagingCenter.Send(this, PaymentStartedMessage);

            product.IsBuyCommandRequested = true;

            // If the handler throws, the flag is still cleared and PaymentFinished is still sent,
            // so the busy state ends.
            try
            {
                await buyCommandHandler.HandleBuyCommandAsync(product);
            }
            finally
            {
                product.IsBuyCommandRequested = false;

                const string PaymentFinishedMessage = "PaymentFinished";
                MessagingCenter.Send(this, PaymentFinishedMessage);
            }
        }

        /// <summary>
        /// A null argument gives false, and so does a model whose flag is still set, so the same
        /// product cannot be bought twice at once.
        /// </summary>
        public override bool CanExecute(BuyProductModel args) => args != null && !args.IsBuyCommandRequested;
    }
}
