/*
 * Builds four color themes as static properties of the partial BrandColors class, each a
 * ColorsDictionary keyed by strings such as ColorPrimary or ColorSwitchDarkMode. Values come in
 * three kinds: a literal from Color.FromHex, sometimes faded with MultiplyAlpha; an entry built by
 * ReferencedColor.FromBase from the name of another key in the same dictionary; and the boolean
 * false under IsLightTheme. Each getter builds its dictionary afresh through a collection
 * initializer, so the properties share no state and may be read in any order. DarkGreyYellow,
 * DeepPurpleAmber and GreenRed add a second block of keys ending in DarkMode, while
 * GrassGreenOrange has only plain keys.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources.Colors
{
    public static partial class BrandColors
    {
        /// <summary>
        /// DarkGreyYellow collapses several variant pairs onto one value. ColorPrimary and
        /// ColorPrimaryLight are both #1C1C1C, and ColorSecondary, ColorSecondaryLight,
        /// ColorSecondaryDark and ColorTertiary are all #FDC526, so a view that switches between
        /// those keys shows no change in this theme. It differs from the other three themes in two
        /// places: ColorSubheaderHighlighted points at ColorSecondary instead of ColorPrimary, and
        /// ColorTertiaryContrast references ColorSecondaryContrast rather than holding its own
        /// literal. ColorAppBar repeats the #1C1C1C literal instead of referencing ColorPrimary, so
        /// the two must be edited together to stay equal.
        /// </summary>
        public static ColorsDictionary DarkGreyYellow
        {
            // The body is a single return of a target-typed new, so each read of DarkGreyYellow
            // allocates and fills a separate ColorsDictionary and evaluates every Color.FromHex
            // and MultiplyAlpha call again. Two reads therefore yield distinct objects that are
            // never null. Adding, removing or overwriting a key in one leaves the next read
            // untouched, and the two are not reference-equal. A caller that consults many keys in
            // a loop should keep the instance it got rather than reading the property each time.
            get
            {
                // The collection initializer calls ColorsDictionary's Add once per pair, in the
                // order written, so every value type used here must be accepted by an Add
                // overload: Color, the result of ReferencedColor.FromBase(...).MultiplyAlpha, and
                // bool. Worked number: Color.FromHex("#000") expands the three-digit form to
                // #000000 at alpha 1.0, and MultiplyAlpha(0.90) gives ColorSecondaryContrast an
                // alpha of 0.90. In the DarkMode block the references name plain keys. For
                // example, ColorPrimaryContrastDisabledDarkMode derives from ColorPrimaryContrast,
                // not ColorPrimaryContrastDarkMode. Both are #f2f2f2 here, but editing only the
                // DarkMode literal would not reach the disabled shade.
                return new()
                {
                    //Main:
                    { "ColorPrimary"                     , Color.FromHex("#1C1C1C")                                            },
                    { "ColorPrimaryLight"                , Color.FromHex("#1C1C1C")                                            },
                    { "ColorPrimaryDark"                 , Color.FromHex("#000")                                               },
                    //Contrasts:
                    { "ColorPrimaryContrast"             , Color.FromHex("#f2f2f2")                                            },
                    { "ColorPrimaryContrastLight"        , Color.FromHex("#9E9E9E")                                            },
                    { "ColorPrimaryContrastDisabled"     , ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)},
                    //Colors that Changed
                    { "ColorSecondary"                   , Color.FromHex("#FDC526")                                            },
                    { "ColorSecondaryLight"              , Color.FromHex("#FDC526")                                            },
                    { "ColorSecondaryDark"               , Color.FromHex("#FDC526")                                            },
                    //Contrasts:
                    { "ColorSecondaryContrast"           , Color.FromHex("#000").MultiplyAlpha(0.90)                           },
                    { "ColorSecondaryContrastLight"      , ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.56)},
                    { "ColorSecondaryContrastDisabled"   , ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)},
                    //Special:
                    { "ColorTertiary"                    , Color.FromHex("#FDC526")                                            },
                    { "ColorTertiaryContrast"            , ReferencedColor.FromBase("ColorSecondaryContrast")                  },
                    { "ColorTertiaryContrastDisabled"    , ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
                    //Special:
                    { "ColorAppBar"                      , Color.FromHex("#1C1C1C")                                            },
                    { "ColorActiveTabIosBar"             , ReferencedColor.FromBase("ColorTertiary")                           },
                    //Gradient
                    { "ColorSplashGradientStart"         , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorSplashGradientEnd"           , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorPromoGradientStart"          , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorPromoGradientEnd"            , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorPageGradientStart"           , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorPageGradientEnd"             , ReferencedColor.FromBase("ColorPrimary")                            },
                    //Regions
                    { "ColorSubheaderHighlighted"        , ReferencedColor.FromBase("ColorSecondary")                          },
                    { "ColorSwitch"                      , ReferencedColor.FromBase("ColorSecondary")                          },
                    //OnBoarding
                    { "ColorOnBoardingCellButtonBackground"   , ReferencedColor.FromBase("ColorTertiary")                      },
                    { "ColorOnBoardingCellButtonForeground"   , Color.FromHex("#FFF")                                          },
                    /////IsLightTheme Colors for Dark Mode/////
                    //Main:
                    { "ColorPrimaryDarkMode"             , Color.FromHex("#1C1C1C")                                            },
                    { "ColorPrimaryLightDarkMode"        , Color.FromHex("#1C1C1C")                                            },
                    { "ColorPrimaryDarkDarkMode"         , Color.FromHex("#000")                                               },
                    //Contrasts:
                    { "ColorPrimaryContrastDarkMode"             , Color.FromHex("#f2f2f2")                                                     },
                    { "ColorPrimaryContrastLightDarkMode"        , Color.FromHex("#9E9E9E")                                                     },
                    { "ColorPrimaryContrastDisabledDarkMode"     , ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)         },
                    //Colors that Changed
                    { "ColorSecondaryDarkMode"                   , Color.FromHex("#FDC526")                                                     },
                    { "ColorSecondaryLightDarkMode"              , Color.FromHex("#FDC526")                                                     },
                    { "ColorSecondaryDarkDarkMode"               , Color.FromHex("#FDC526")                                                     },
                    //Contrasts:
                    { "ColorSecondaryContrastDarkMode"           , Color.FromHex("#000").MultiplyAlpha(0.90)                                    },
                    { "ColorSecondaryContrastLightDarkMode"      , ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.56)       },
                    { "ColorSecondaryContrastDisabledDarkMode"   , ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)       },
                    //Special:
                    { "ColorTertiaryDarkMode"                    , Color.FromHex("#FDC526")                                                     },
                    { "ColorTertiaryContrastDarkMode"            , ReferencedColor.FromBase("ColorSecondaryContrast")                           },
                    { "ColorTertiaryContrastDisabledDarkMode"    , ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)        },
                    //Special:
                    { "ColorAppBarDarkMode"                      , Color.FromHex("#1C1C1C")                                                     },
                    { "ColorActiveTabIosBarDarkMode"             , ReferencedColor.FromBase("ColorTertiary")                                    },
                    //Gradient
                    { "ColorSplashGradientStartDarkMode"         , ReferencedColor.FromBase("ColorPrimaryDark")                                 },
                    { "ColorSplashGradientEndDarkMode"           , ReferencedColor.FromBase("ColorPrimary")                                     },
                    { "ColorPromoGradientStartDarkMode"          , ReferencedColor.FromBase("ColorPrimaryDark")                                 },
                    { "ColorPromoGradientEndDarkMode"            , ReferencedColor.FromBase("ColorPrimary")                                     },
                    { "ColorPageGradientStartDarkMode"           , ReferencedColor.FromBase("ColorPrimaryDark")                                 },
                    { "ColorPageGradientEndDarkMode"             , ReferencedColor.FromBase("ColorPrimary")                                     },
                    //Regions
                    { "ColorSubheaderHighlightedDarkMode"        , ReferencedColor.FromBase("ColorSecondary")                                   },
                    { "ColorSwitchDarkMode"                      , ReferencedColor.FromBase("ColorSecondary")                                   },
                    //OnBoarding
                    { "ColorOnBoardingCellButtonBackgroundDarkMode"   , ReferencedColor.FromBase("ColorTertiary")                               },
                    { "ColorOnBoardingCellButtonForegroundDarkMode"   , Color.FromHex("#FFF")                                                   },
                    { "IsLightTheme"                                  , false                                                                   },
                };
            }
        }

        /// <summary>
        /// DeepPurpleAmber writes most contrast shades as literals instead of references.
        /// ColorPrimaryContrastLight is #fff at alpha 1.0 times 0.7, giving alpha 0.7, and
        /// ColorSecondaryContrastLight is #000 times 0.56, giving alpha 0.56, each computed by
        /// Color.MultiplyAlpha while the dictionary is built. These literals repeat the base hex
        /// rather than naming ColorPrimaryContrast or ColorSecondaryContrast, so changing a base
        /// contrast does not move its Light and Disabled shades. ColorAppBar likewise copies the
        /// #673AB7 of ColorPrimary, and ColorSubheaderHighlighted references ColorPrimary.
        /// </summary>
        public static ColorsDictionary DeepPurpleAmber
        {
            // Every DarkMode literal in this getter repeats the value of its plain twin. For
            // example, ColorPrimaryDarkMode and ColorPrimary are both #673AB7, and
            // ColorSecondaryDarkDarkMode and ColorSecondaryDark are both #FF8F00. Nothing in the
            // code ties the two halves together. A palette edit made only above the IsLightTheme
            // Colors for Dark Mode marker changes the plain keys and leaves the DarkMode keys on
            // their old values, so both blocks have to be edited in step.
            get
            {
                // In each half, ColorTertiaryContrastDisabled is the one contrast shade built as a
                // reference, FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38), beside the
                // literal Color.FromHex("#000").MultiplyAlpha(0.38) used for
                // ColorSecondaryContrastDisabled. ColorTertiaryContrast itself is #000, so both
                // shades reach the same base value by different routes. ColorSecondary and
                // ColorTertiary both hold #FFC107 as separate literals. ColorActiveTabIosBar and
                // ColorOnBoardingCellButtonBackground reference ColorTertiary, and ColorSwitch
                // references ColorSecondary, so an edit to one of those two literals moves only
                // its own dependents.
                return new()
                {
                    //Main:
                    { "ColorPrimary"                     , Color.FromHex("#673AB7")                                            },
                    { "ColorPrimaryLight"                , Color.FromHex("#9575CD")                                            },
                    { "ColorPrimaryDark"                 , Color.FromHex("#4527A0")                                            },
                    //Contrasts:
                    { "ColorPrimaryContrast"             , Color.FromHex("#fff")                                               },
                    { "ColorPrimaryContrastLight"        , Color.FromHex("#fff").MultiplyAlpha(0.7)                            },
                    { "ColorPrimaryContrastDisabled"     , Color.FromHex("#fff").MultiplyAlpha(0.38)                          },
                    //Colors that Changed
                    { "ColorSecondary"                   , Color.FromHex("#FFC107")                                            },
                    { "ColorSecondaryLight"              , Color.FromHex("#FFE082")                                            },
                    { "ColorSecondaryDark"               , Color.FromHex("#FF8F00")                                            },
                    //Contrasts:
                    { "ColorSecondaryContrast"           , Color.FromHex("#000")                                               },
                    { "ColorSecondaryContrastLight"      , Color.FromHex("#000").MultiplyAlpha(0.56)                           },
                    { "ColorSecondaryContrastDisabled"   , Color.FromHex("#000").MultiplyAlpha(0.38)                           },
                    //Special:
                    { "ColorTertiary"                    , Color.FromHex("#FFC107")                                            },
                    { "ColorTertiaryContrast"            , Color.FromHex("#000")                                               },
                    { "ColorTertiaryContrastDisabled"    , ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
                    //Special:
                    { "ColorAppBar"                      , Color.FromHex("#673AB7")                                            },
                    { "ColorActiveTabIosBar"             , ReferencedColor.FromBase("ColorTertiary")                           },
                    //Gradient
                    { "ColorSplashGradientStart"         , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorSplashGradientEnd"           , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorPromoGradientStart"          , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorPromoGradientEnd"            , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorPageGradientStart"           , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorPageGradientEnd"             , ReferencedColor.FromBase("ColorPrimary")                            },
                    //Regions
                    { "ColorSubheaderHighlighted"        , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorSwitch"                      , ReferencedColor.FromBase("ColorSecondary")                          },
                    //OnBoarding
                    { "ColorOnBoardingCellButtonBackground"   , ReferencedColor.FromBase("ColorTertiary")                      },
                    { "ColorOnBoardingCellButtonForeground"   , Color.FromHex("#FFF")                                          },
                    /////IsLightTheme Colors for Dark Mode/////
                    //Main:
                    { "ColorPrimaryDarkMode"             , Color.FromHex("#673AB7")                                            },
                    { "ColorPrimaryLightDarkMode"        , Color.FromHex("#9575CD")                                            },
                    { "ColorPrimaryDarkDarkMode"         , Color.FromHex("#4527A0")                                            },
                    //Contrasts:
                    { "ColorPrimaryContrastDarkMode"             , Color.FromHex("#fff")                                                  },
                    { "ColorPrimaryContrastLightDarkMode"        , Color.FromHex("#fff").MultiplyAlpha(0.7)                               },
                    { "ColorPrimaryContrastDisabledDarkMode"     , Color.FromHex("#fff").MultiplyAlpha(0.38)                              },
                    //Colors that Changed
                    { "ColorSecondaryDarkMode"                   , Color.FromHex("#FFC107")                                               },
                    { "ColorSecondaryLightDarkMode"              , Color.FromHex("#FFE082")                                               },
                    { "ColorSecondaryDarkDarkMode"               , Color.FromHex("#FF8F00")                                               },
                    //Contrasts:
                    { "ColorSecondaryContrastDarkMode"           , Color.FromHex("#000")                                                  },
                    { "ColorSecondaryContrastLightDarkMode"      , Color.FromHex("#000").MultiplyAlpha(0.56)                              },
                    { "ColorSecondaryContrastDisabledDarkMode"   , Color.FromHex("#000").MultiplyAlpha(0.38)                              },
                    //Special:
                    { "ColorTertiaryDarkMode"                    , Color.FromHex("#FFC107")                                               },
                    { "ColorTertiaryContrastDarkMode"            , Color.FromHex("#000")                                                  },
                    { "ColorTertiaryContrastDisabledDarkMode"    , ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)  },
                    //Special:
                    { "ColorAppBarDarkMode"                      , Color.FromHex("#673AB7")                                               },
                    { "ColorActiveTabIosBarDarkMode"             , ReferencedColor.FromBase("ColorTertiary")                              },
                    //Gradient
                    { "ColorSplashGradientStartDarkMode"         , ReferencedColor.FromBase("ColorPrimaryDark")                           },
                    { "ColorSplashGradientEndDarkMode"           , ReferencedColor.FromBase("ColorPrimary")                               },
                    { "ColorPromoGradientStartDarkMode"          , ReferencedColor.FromBase("ColorPrimaryDark")                           },
                    { "ColorPromoGradientEndDarkMode"            , ReferencedColor.FromBase("ColorPrimary")                               },
                    { "ColorPageGradientStartDarkMode"           , ReferencedColor.FromBase("ColorPrimaryDark")                           },
                    { "ColorPageGradientEndDarkMode"             , ReferencedColor.FromBase("ColorPrimary")                               },
                    //Regions
                    { "ColorSubheaderHighlightedDarkMode"        , ReferencedColor.FromBase("ColorPrimary")                               },
                    { "ColorSwitchDarkMode"                      , ReferencedColor.FromBase("ColorSecondary")                             },
                    //OnBoarding
                    { "ColorOnBoardingCellButtonBackgroundDarkMode"   , ReferencedColor.FromBase("ColorTertiary")                         },
                    { "ColorOnBoardingCellButtonForegroundDarkMode"   , Color.FromHex("#FFF")                                             },
                    { "IsLightTheme"                                  , false                                                             },
                };
            }
        }

        /// <summary>
        /// GrassGreenOrange carries no DarkMode keys. A lookup of a name such as
        /// ColorPrimaryDarkMode in this dictionary finds nothing, and the outcome is whatever
        /// ColorsDictionary does with an absent key. Like GreenRed, its secondary and tertiary
        /// contrasts are #fff, with the Light shade at alpha 0.7 and Disabled at 0.38, matching the
        /// primary contrasts. The splash, promo and page gradients all reference ColorPrimaryDark
        /// (#7f9b1d) and ColorPrimary (#96bf00), so editing those two literals moves all three
        /// gradients at once.
        /// </summary>
        public static ColorsDictionary GrassGreenOrange
        {
            // This getter omits the DarkMode block, so its keys are a strict subset of those
            // returned by the other three properties. The plain keys match theirs one for one, and
            // IsLightTheme is still present with false. Code that switches themes at run time and
            // reads DarkMode keys must handle this theme separately. Code that reads only plain
            // keys can use all four properties interchangeably.
            get
            {
                // Lowercase hex such as #96bf00 parses the same as uppercase, since Color.FromHex
                // reads hex digits regardless of case; this theme mixes both styles, as in #EF6C00
                // and #FFF. ColorTertiaryContrastDisabled is the only shade here built from a
                // reference. It takes ColorTertiaryContrast, which is #fff, and applies 0.38, the
                // same factor the literal ColorSecondaryContrastDisabled applies to the same #fff.
                // ColorOnBoardingCellButtonForeground stays a #FFF literal while its background
                // references ColorTertiary, so editing ColorTertiary recolors only the background.
                return new()
                {
                    //Main:
                    { "ColorPrimary"                     , Color.FromHex("#96bf00")                                            },
                    { "ColorPrimaryLight"                , Color.FromHex("#b7e01d")                                           },
                    { "ColorPrimaryDark"                 , Color.FromHex("#7f9b1d")                                               },
                    //Contrasts:
                    { "ColorPrimaryContrast"             , Color.FromHex("#fff")                                               },
                    { "ColorPrimaryContrastLight"        , Color.FromHex("#fff").MultiplyAlpha(0.7)                            },
                    { "ColorPrimaryContrastDisabled"     , Color.FromHex("#fff").MultiplyAlpha(0.38)                          },
                    //Colors that Changed
                    { "ColorSecondary"                   , Color.FromHex("#EF6C00")                                            },
                    { "ColorSecondaryLight"              , Color.FromHex("#FFA726")                                            },
                    { "ColorSecondaryDark"               , Color.FromHex("#E65100")                                            },
                    //Contrasts:
                    { "ColorSecondaryContrast"           , Color.FromHex("#fff")                                               },
                    { "ColorSecondaryContrastLight"      , Color.FromHex("#fff").MultiplyAlpha(0.7)                            },
                    { "ColorSecondaryContrastDisabled"   , Color.FromHex("#fff").MultiplyAlpha(0.38)                            },
                    //Special:
                    { "ColorTertiary"                    , Color.FromHex("#EF6C00")                                            },
                    { "ColorTertiaryContrast"            , Color.FromHex("#fff")                                               },
                    { "ColorTertiaryContrastDisabled"    , ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
                    //Special:
                    { "ColorAppBar"                      , Color.FromHex("#96bf00")                                            },
                    { "ColorActiveTabIosBar"             , ReferencedColor.FromBase("ColorTertiary")                           },
                    //Gradient
                    { "ColorSplashGradientStart"         , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorSplashGradientEnd"           , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorPromoGradientStart"          , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorPromoGradientEnd"            , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorPageGradientStart"           , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorPageGradientEnd"             , ReferencedColor.FromBase("ColorPrimary")                            },
                    //Regions
                    { "ColorSubheaderHighlighted"        , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorSwitch"                      , ReferencedColor.FromBase("ColorSecondary")                          },
                    //OnBoarding
                    { "ColorOnBoardingCellButtonBackground"   , ReferencedColor.FromBase("ColorTertiary")                      },
                    { "ColorOnBoardingCellButtonForeground"   , Color.FromHex("#FFF")                                          },
                    { "IsLightTheme"                          , false                                                          },
                };
            }
        }

        /// <summary>
        /// GreenRed shares GrassGreenOrange's contrast scheme, with every primary, secondary and
        /// tertiary contrast on #fff and shades at alpha 0.7 and 0.38, but it adds the DarkMode
        /// block. ColorSecondary and ColorTertiary are both #FF1744 as separate literals. No other
        /// entry here references ColorSecondaryLight (#FF5252) or ColorSecondaryDark (#D50000), so
        /// editing them changes only those two keys and not their DarkMode twins. ColorAppBar
        /// repeats ColorPrimary's #4CAF50 as its own literal rather than referencing it.
        /// </summary>
        public static ColorsDictionary GreenRed
        {
            // As in the other themes with a DarkMode block, each DarkMode literal equals its plain
            // twin. For example, ColorPrimaryDarkDarkMode and ColorPrimaryDark are both #2E7D32,
            // and ColorSecondaryDarkMode and ColorSecondary are both #FF1744. The gradient
            // DarkMode keys, such as ColorPageGradientStartDarkMode, reference ColorPrimaryDark
            // and ColorPrimary rather than their DarkMode twins. As a result, the six gradient
            // DarkMode entries follow the plain primary literals, not the DarkMode ones.
            get
            {
                // Worked example of the alpha arithmetic in this initializer:
                // Color.FromHex("#fff") expands to #ffffff with alpha 1.0. MultiplyAlpha(0.7) then
                // yields alpha 0.7 for ColorPrimaryContrastLight, and MultiplyAlpha(0.38) yields
                // 0.38 for ColorPrimaryContrastDisabled, with the red, green and blue parts
                // unchanged. Every key added here also appears in DeepPurpleAmber and
                // DarkGreyYellow, in the same order, so the three dictionaries can be swapped by
                // key without missing entries. A key added to one of them should be added to the
                // others as well.
                return new()
                {
                    //Main:
                    { "ColorPrimary"                     , Color.FromHex("#4CAF50")                                            },
                    { "ColorPrimaryLight"                , Color.FromHex("#81C784")                                            },
                    { "ColorPrimaryDark"                 , Color.FromHex("#2E7D32")                                            },
                    //Contrasts:
                    { "ColorPrimaryContrast"             , Color.FromHex("#fff")                                               },
                    { "ColorPrimaryContrastLight"        , Color.FromHex("#fff").MultiplyAlpha(0.7)                            },
                    { "ColorPrimaryContrastDisabled"     , Color.FromHex("#fff").MultiplyAlpha(0.38)                          },
                    //Colors that Changed
                    { "ColorSecondary"                   , Color.FromHex("#FF1744")                                            },
                    { "ColorSecondaryLight"              , Color.FromHex("#FF5252")                                            },
                    { "ColorSecondaryDark"               , Color.FromHex("#D50000")                                            },
                    //Contrasts:
                    { "ColorSecondaryContrast"           , Color.FromHex("#fff")                                               },
                    { "ColorSecondaryContrastLight"      , Color.FromHex("#fff").MultiplyAlpha(0.7)                            },
                    { "ColorSecondaryContrastDisabled"   , Color.FromHex("#fff").MultiplyAlpha(0.38)                            },
                    //Special:
                    { "ColorTertiary"                    , Color.FromHex("#FF1744")                                            },
                    { "ColorTertiaryContrast"            , Color.FromHex("#fff")                                               },
                    { "ColorTertiaryContrastDisabled"    , ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
                    //Special:
                    { "ColorAppBar"                      , Color.FromHex("#4CAF50")                                            },
                    { "ColorActiveTabIosBar"             , ReferencedColor.FromBase("ColorTertiary")                           },
                    //Gradient
                    { "ColorSplashGradientStart"         , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorSplashGradientEnd"           , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorPromoGradientStart"          , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorPromoGradientEnd"            , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorPageGradientStart"           , ReferencedColor.FromBase("ColorPrimaryDark")                        },
                    { "ColorPageGradientEnd"             , ReferencedColor.FromBase("ColorPrimary")                            },
                    //Regions
                    { "ColorSubheaderHighlighted"        , ReferencedColor.FromBase("ColorPrimary")                            },
                    { "ColorSwitch"                      , ReferencedColor.FromBase("ColorSecondary")                          },
                    //OnBoarding
                    { "ColorOnBoardingCellButtonBackground"   , ReferencedColor.FromBase("ColorTertiary")                      },
                    { "ColorOnBoardingCellButtonForeground"   , Color.FromHex("#FFF")                                          },
                    /////IsLightTheme Colors for Dark Mode/////
                    //Main:
                    { "ColorPrimaryDarkMode"             , Color.FromHex("#4CAF50")                                           },
                    { "ColorPrimaryLightDarkMode"        , Color.FromHex("#81C784")                                           },
                    { "ColorPrimaryDarkDarkMode"         , Color.FromHex("#2E7D32")                                           },
                    //Contrasts:
                    { "ColorPrimaryContrastDarkMode"             , Color.FromHex("#fff")                                                  },
                    { "ColorPrimaryContrastLightDarkMode"        , Color.FromHex("#fff").MultiplyAlpha(0.7)                               },
                    { "ColorPrimaryContrastDisabledDarkMode"     , Color.FromHex("#fff").MultiplyAlpha(0.38)                               },
                    //Colors that Changed
                    { "ColorSecondaryDarkMode"                   , Color.FromHex("#FF1744")                                               },
                    { "ColorSecondaryLightDarkMode"              , Color.FromHex("#FF5252")                                               },
                    { "ColorSecondaryDarkDarkMode"               , Color.FromHex("#D50000")                                               },
                    //Contrasts:
                    { "ColorSecondaryContrastDarkMode"           , Color.FromHex("#fff")                                                  },
                    { "ColorSecondaryContrastLightDarkMode"      , Color.FromHex("#fff").MultiplyAlpha(0.7)                               },
                    { "ColorSecondaryContrastDisabledDarkMode"   , Color.FromHex("#fff").MultiplyAlpha(0.38)                               },
                    //Special:
                    { "ColorTertiaryDarkMode"                    , Color.FromHex("#FF1744")                                               },
                    { "ColorTertiaryContrastDarkMode"            , Color.FromHex("#fff")                                                  },
                    { "ColorTertiaryContrastDisabledDarkMode"    , ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)  },
                    //Special:
                    { "ColorAppBarDarkMode"                      , Color.FromHex("#4CAF50")                                               },
                    { "ColorActiveTabIosBarDarkMode"             , ReferencedColor.FromBase("ColorTertiary")                              },
                    //Gradient
                    { "ColorSplashGradientStartDarkMode"         , ReferencedColor.FromBase("ColorPrimaryDark")                           },
                    { "ColorSplashGradientEndDarkMode"           , ReferencedColor.FromBase("ColorPrimary")                               },
                    { "ColorPromoGradientStartDarkMode"          , ReferencedColor.FromBase("ColorPrimaryDark")                           },
                    { "ColorPromoGradientEndDarkMode"            , ReferencedColor.FromBase("ColorPrimary")                               },
                    { "ColorPageGradientStartDarkMode"           , ReferencedColor.FromBase("ColorPrimaryDark")                           },
                    { "ColorPageGradientEndDarkMode"             , ReferencedColor.FromBase("ColorPrimary")                               },
                    //Regions
                    { "ColorSubheaderHighlightedDarkMode"        , ReferencedColor.FromBase("ColorPrimary")                               },
                    { "ColorSwitchDarkMode"                      , ReferencedColor.FromBase("ColorSecondary")                             },
                    //OnBoarding
                    { "ColorOnBoardingCellButtonBackgroundDarkMode"   , ReferencedColor.FromBase("ColorTertiary")                         },
                    { "ColorOnBoardingCellButtonForegroundDarkMode"   , Color.FromHex("#FFF")                                             },
                    { "IsLightTheme"                                  , false                                                             },
                };
            }
        }
    }
}
