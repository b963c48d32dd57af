/*
 * Names the four positive currency layouts. The values 0 to 3 match the codes of
 * NumberFormatInfo.CurrencyPositivePattern, so a value cast to int fits there.
 */
namespace VellaTix.Sdk.Abstractions.Definitions
{
    public enum CurrencyPositivePattern
    {
        //
        // Summary:
        //     $1.1
        SymbolValue = 0,
        //
        // Summary:
        //     1.1$
        ValueSymbol = 1,
        //
        // Summary:
        //     $ 1.1
        SymbolSpaceValue = 2,
        //
        // Summary:
        //     1.1 $
        ValueSpaceSymbol = 3
    }
}
