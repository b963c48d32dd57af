/*
 * Returns the formatting provider to use for a given currency code.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Definitions
{
    public interface ICurrencyConfiguration
    {
        IFormatProvider GetFormatProvider(string currencyCode);
    }
}
