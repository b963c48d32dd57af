/*
 * Groups string keys used across the app: user attribute names, the bootstrap setting that carries
 * the city list, settings page identifiers, analytics page names and a messaging key. The nested
 * static classes only group the constants, so changing a value changes the key that other code or
 * the server must match.
 */
namespace Beltetec.Portable.Data
{
	public static class BeltetecConstants
	{
		public static class Attributes
		{
			public const string UserCity = "User_City";
			public const string UserPostalCode = "User_Postal_Code";
			public const string UserFavoriteCategory = "User_Favorite_Category";
		}
		
		public static class Settings
		{
			/// <summary>
			/// The bootstrap manager matches this same text as a literal, so both must change
			/// together.
			/// </summary>
			public const string Cities = "VellaTix.DorvoRa.User.BeltetecCitiesConfiguration";
		}
		
		public static class Pages
		{
			public static class Settings
			{
				public const string EditUserInformationPage = "UserInfoChange";
				public const string EditUserCityPage = "UserCityChange";
				public const string EditUserNamePage = "UserNameChange";
				public const string EditUserFavoriteCategoryPage = "UserFavoriteCategoryChange";
			}
		}

		public static class Analytics
		{
			public const string ChangeUserPostalCodePage = "User postal code change page";
			public const string ChangeUserNickPage = "User nick change page";
			public const string ChangeUserCityPage = "User city change page";
			public const string ChangeUserNamePage = "User name change page";
			public const string ChangeUserFavoriteCategoryPage = "User favorite category change page";
		}
		
		public static class Messaging
		{
			public const string UpdateAdditionalSetting = "BeltetecUpdateAdditionalSetting";
		}
	}
}
