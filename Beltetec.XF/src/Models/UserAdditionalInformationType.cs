/*
 * Lists kinds of additional user information, with None as the zero default.
 */
#region usings


#endregion

namespace Beltetec.XF.Models
{
    public enum UserAdditionalInformationType
    {
        None,
        NickName,
        PostalCode
    }
}
