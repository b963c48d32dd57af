/*
 * Names currency negative layouts by the order of sign, symbol, value and space. Each number
 * matches the integer code of NumberFormatInfo.CurrencyNegativePattern, so a value cast to int
 * fits there. Zero, the enum's default, has no member.
 */
namespace VellaTix.Sdk.Abstractions.Definitions
{
    public enum CurrencyNegativePattern
    {
        SignSymbolValue = 1,
        SymbolSignValue = 2,
        SymbolValueSign = 3,
        ValueSignSymbol = 6,
        ValueSymbolSign = 7,
        ValueSpaceSymbolSign = 10,
        SignValueSpaceSymbol = 8,
        SignValueSymbol = 5,
        //
        // Summary:
        //     (-$ 1.1)
        SignSymbolSpaceValue = 9,
        SymbolSpaceValueSign = 11,
        //
        // Summary:
        //     ($ -1.1)
        SymbolSpaceSignValue = 12,
        ValueSignSpaceSymbol = 13
        }
}
