/*
 * Decides whether a buy controller may show payment feedback, and turns a payment message into a
 * localized alert. CanHandlePaymentMessage walks the navigation stack from the top down to the
 * nearest page bound to a buy controller, and answers true only if that controller is the caller.
 * HandleMessageAsync picks a title and a translation key from the message, formats both through
 * the strings service and shows them with an OK button through the alert service. Beyond the
 * injected services, the only state is a fixed table from purchase state to key.
 */
namespace VellaTix.Sdk.XF.Services.Implementations
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using Autofac;
	using VellaTix.Sdk.Abstractions.LiveData;
	using VellaTix.Sdk.Abstractions.Models;
	using VellaTix.Sdk.Abstractions.Services;
	using VellaTix.Sdk.Portable.Extensions;
	using VellaTix.Sdk.XF.Controllers;
	using Plugin.InAppBilling;
	using Xamarin.Essentials;

	public class PaymentMessageHandler : IPaymentMessageHandler
	{
		private readonly IAlertService alertService;
		private readonly Abstractions.Data.AppSettings appSettings;
		private readonly IInternalPagesManager internalPagesManager;
		private readonly IStringsService stringsService;

		/// <summary>
		/// Purchasing and FreeTrial share the "processed" key, and PaymentPending gets the
		/// unknown-state key. A state missing from the table falls back to the unknown-state key in
		/// HandleMessageAsync.
		/// </summary>
		private readonly Dictionary<PurchaseState, string> purchaseStateDict = new Dictionary<PurchaseState, string>
		{
			{ PurchaseState.Purchased, "sdk.inAppPurchaseSuccess" },
			{ PurchaseState.Canceled, "sdk.inAppPurchaseCancelled" },
			{ PurchaseState.Purchasing, "sdk.inAppPurchaseProcessed" },
			{ PurchaseState.Failed, "sdk.inAppPurchaseFailed" },
			{ PurchaseState.Restored, "sdk.inAppPurchaseRestored" },
			{ PurchaseState.Deferred, "sdk.inAppPurchaseDeffered" },
			{ PurchaseState.FreeTrial, "sdk.inAppPurchaseProcessed" },
			{ PurchaseState.PaymentPending, "sdk.inAppPurchaseUnknownState" },
		};

		public PaymentMessageHandler(
			IAlertService alertService,
			Abstractions.Data.AppSettings appSettings,
			IInternalPagesManager internalPagesManager,
			IStringsService stringsService)
		{
			this.alertService = alertService;
			this.appSettings = appSettings;
			this.internalPagesManager = internalPagesManager;
			this.stringsService = stringsService;
		}

		public bool CanHandlePaymentMessage(BaseController controller)
		{
			// If any link of the navigation chain is missing there is no page to host the message,
			// so the answer is false.
			if (this.internalPagesManager.NavigationPage?.Navigation?.NavigationStack == null)
			{
				return false;
			}

			var canHandle = false;
			var stack = this.internalPagesManager.NavigationPage.Navigation.NavigationStack;
			// The loop starts at the last index, the top of the stack, so the page on screen is
			// checked first. For example, with [Home, ProductList, Detail] it checks Detail, then
			// ProductList, then Home.
			for (int i = stack.Count - 1; i >= 0; i--)
			{
				// The tabbed home stands for the tab on screen (a price list or product tab).
				var item = (stack[i] as Xamarin.Forms.TabbedPage)?.CurrentPage ?? stack[i];
				if (item?.BindingContext != null)
				{
					// Pages bound to other kinds of context are skipped. The first buy-controller
					// page found decides the result.
					if (item.BindingContext is IBuyController)
					{
						// Identity is compared by hash code. If the topmost buy controller is a
						// different one, the loop stops with false, so a matching controller
						// deeper in the stack never gets the message.
						if (item.BindingContext.GetHashCode() != controller.GetHashCode())
						{
							break;
						}

						canHandle = true;
						break;
					}
				}
			}

			return canHandle;
		}

		public async Task HandleMessageAsync(Portable.Models.PaymentMessageModel paymentMessageModel)
		{
			if (paymentMessageModel == null)
			{
				return;
			}

			// The title defaults to the app name unless a title key is given. The message starts
			// at the unknown-state key, so every path ends with a key to format.
			var title = this.appSettings.AppName;
			var message = "sdk.inAppPurchaseUnknownState";
			if (!string.IsNullOrWhiteSpace(paymentMessageModel.TranslationTitleKey))
			{
				title = this.stringsService.Format(paymentMessageModel.TranslationTitleKey);
			}

			// An explicit message key wins over the purchase state, which wins over the purchase
			// error; only one of the three branches runs.
			if (!string.IsNullOrWhiteSpace(paymentMessageModel.TranslationMessageKey))
			{
				// The key is kept raw here and formatted at the end, while the title above is
				// already formatted.
				message = paymentMessageModel.TranslationMessageKey;
			}
			else if (paymentMessageModel.PurchaseState != null)
			{
				// TryGetValue sets message to null on a miss, so the fallback has to assign the
				// unknown-state key again.
				if (!this.purchaseStateDict.TryGetValue(paymentMessageModel.PurchaseState.Value, out message))
				{
					message = "sdk.inAppPurchaseUnknownState";
				}
			}
			else if (paymentMessageModel.PurchaseError != null)
			{
				switch (paymentMessageModel.PurchaseError.Value)
				{
					case PurchaseError.UserCancelled:
						message = "sdk.inAppPurchaseUserCancelled";
						break;

					case PurchaseError.BillingUnavailable:
					case PurchaseError.AppStoreUnavailable:
						// On a platform other than Android or iOS the message stays at the
						// unknown-state key.
						if (DeviceInfo.Platform == DevicePlatform.Android)
						{
							message = "sdk.inAppPurchaseGooglePlayUnavailable";
						}
						else if (DeviceInfo.Platform == DevicePlatform.iOS)
						{
							message = "sdk.inAppPurchaseAppStoreUnavailable";
						}

						break;

					case PurchaseError.PaymentNotAllowed:
						message = "sdk.inAppPurchaseNoPermissionToAuthorize";
						break;
					case PurchaseError.ItemUnavailable:
					case PurchaseError.InvalidProduct:
						message = "sdk.inAppPurchaseInvalidProduct";
						break;

					case PurchaseError.RestoreFailed:
						message = "sdk.inAppPurchaseRestoreFailed";
						break;

					case PurchaseError.ServiceUnavailable:
						message = "sdk.inAppPurchaseServiceUnavailable";
						break;

					case PurchaseError.AlreadyOwned:
						message = "sdk.inAppPurchaseAlreadyOwned";
						break;

					case PurchaseError.DeveloperError:
						message = "sdk.inAppPurchaseDeveloperError";
						break;

					case PurchaseError.GeneralError:
						// On iOS a general error ends the method without showing any alert.
						if (DeviceInfo.Platform == DevicePlatform.iOS)
						{
							return;
						}

						message = "sdk.inAppPurchaseGeneralError";
						break;

					case PurchaseError.NotOwned:
						message = "sdk.inAppPurchaseNotOwned";
						break;

					case PurchaseError.PaymentInvalid:
						message = "sdk.inAppPurchasePaymentInvalid";
						break;

					case PurchaseError.ProductRequestFailed:
						message = "sdk.inAppPurchaseProductRequestFailed";
						break;

					// Any error value not listed above gets the generic error key.
					default:
						message = "sdk.inAppPurchaseAnErrorOcurred";
						break;
				}
			}

			await this.alertService.DisplayAlertAsync(title, this.stringsService.Format(message), this.stringsService.Format("sdk.ok"));
		}
	}
}
