/*
 * Guard helper. Requires throws a new TException carrying the message when the predicate is false.
 * TException needs a public constructor taking one string.
 */
using System;

namespace Dordenor.Modules.Mobile.Logging
{
    public class Contract
    {
        #region Methods
            public static void Requires<TException>(bool predicate, string message)
                where TException : Exception, new()
            {
                if (!predicate)
                {
                    throw (TException)Activator.CreateInstance(typeof(TException), message);
                }
            }
        #endregion
    }
}
