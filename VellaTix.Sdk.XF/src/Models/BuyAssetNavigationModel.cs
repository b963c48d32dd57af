/*
 * Extends the navigation model with promo code data for a purchase flow: a PromoCodeInfo plus the
 * codename and name of the product it applies to. The constructors taking an id leave the promo
 * values at their defaults, while the copy constructor copies the base data and then the three
 * promo values.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.Models
{
	public class BuyAssetNavigationModel : BelberelNavigationModel
	{
		#region Fields

		private PromoCodeInfo _promoCodeInfo;
		private string _promoCodeProductCodename;
		private string _promoCodeProductName;

		#endregion

		#region Properties

		public PromoCodeInfo PromoCodeInfo
		{
			get => _promoCodeInfo;
			set => SetProperty(ref _promoCodeInfo, value, EqualityComparer<PromoCodeInfo>.Default);
		}

		public string PromoCodeProductCodename
		{
			get => _promoCodeProductCodename;
			set => SetProperty(ref _promoCodeProductCodename, value, StringComparison.Ordinal);
		}

		public string PromoCodeProductName
		{
			get => _promoCodeProductName;
			set => SetProperty(ref _promoCodeProductName, value, StringComparison.Ordinal);
		}

		#endregion

		#region CTor

		/// <summary>
		/// Only the base id is set; the promo values stay null until assigned.
		/// </summary>
		public BuyAssetNavigationModel(string id)
			: base(id)
		{
		}

		public BuyAssetNavigationModel(BuyAssetNavigationModel model)
			: base(model)
		{
			// Assigns the same PromoCodeInfo value instead of rebuilding it. Any promo property
			// added to this class must also be copied here, or Copy will drop it.
			PromoCodeInfo = model.PromoCodeInfo;
			PromoCodeProductCodename = model.PromoCodeProductCodename;
			PromoCodeProductName = model.PromoCodeProductName;
		}

		/// <summary>
		/// Passes autoPlay through to the base model; the promo values start empty, as with the
		/// id-only constructor.
		/// </summary>
		public BuyAssetNavigationModel(string id, bool autoPlay)
			: base(id, autoPlay)
		{
		}

		#endregion

		#region Overrides of Model

		/// <summary>
		/// Builds the copy through the copy constructor, so a copy made through
		/// IBelberelNavigationModel keeps its derived type and its promo fields.
		/// </summary>
		public override IBelberelNavigationModel Copy()
		{
			return new BuyAssetNavigationModel(this);
		}

		#endregion
	}
}
