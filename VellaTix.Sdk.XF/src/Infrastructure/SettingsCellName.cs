/*
 * Names the kinds of settings cells, from account and package entries to restrictions, agreements,
 * help and account actions. Enum values are implicit integers assigned in declaration order from
 * zero. Inserting a member therefore renumbers every member after it.
 */
namespace VellaTix.Sdk.XF.Infrastructure
{
    public enum SettingsCellName
    {
        UsePromoCode,
        AccountHeader,
        UserName,
        TelephoneNumber,
        LogoutButton,
        Country,
        ChangePin,
        ChangePostalData,
        RateThisApp,
        ChangePassword,
        AtvLoginPin,
        Devices,
        PackagesHeader,
        ProductsSection,
        RestrictionHeader,
        ParentalControl,
        AgeLimit,
        PlaybackLimit,
        LockedChannels,
        AgreementsHeader,
        Agreements,
        HelpHeader,
        ReadMoreTwoLines,
        ReadMoreOneLine,
        AppVersion,
        LogoutAllDevices,
        MembershipHeader,
        MembershipConfig,
        NickName,
        Name,
        PostalCode,
        FavouriteCategory,
        City,
        DeleteAccount,
        RestorePurchase,
    }
}
