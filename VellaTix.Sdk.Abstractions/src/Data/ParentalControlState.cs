namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// NotLogged is 0, so an unset value reads as not logged in.
    /// </summary>
    public enum ParentalControlState
    {
        NotLogged = 0,
        Disabled = 1,
        Enabled = 2,
        // The newer names of the same states.
        NotLoggedIn = NotLogged,
        LoggedInWithParentalControlOff = Disabled,
        LoggedInWithParentalControlOn = Enabled
    }
}
