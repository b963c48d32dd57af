/*
 * Maps icon names to glyph strings, each wrapped in an Icon that holds one string for Android and
 * one for iOS. The Icons property builds the whole table anew on every read. Callers therefore
 * share no state through it, and any entry or Icon they change is gone on the next read. Every
 * entry here uses the one-string constructor, so both platform values are equal. Lookups match the
 * exact key text, including letter case, because the dictionary uses the default string comparer.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.Resources
{
    public static class FontIcons
    {
        /// <summary>
        /// As a compile-time constant, its value can be used in attribute arguments and switch
        /// cases, and it is copied into calling assemblies when they are built.
        /// </summary>
        public const string Prefix = "FontIcon";
        /// <summary>
        /// Returned as IDictionary so callers can index by name; a name that is not a key throws
        /// KeyNotFoundException through the indexer, while TryGetValue returns false instead.
        /// </summary>
        public static IDictionary<string, Icon> Icons
        {
            get
            {
                // Index initializers assign through the indexer, so a key listed twice, such as
                // ChevronRight, keeps the later value instead of throwing as Add would, and the
                // table holds one entry per distinct name.
                return new Dictionary<string, Icon>
                {
                    ["Play"] = new Icon("\ue9cb"),
                    ["Equalizer"] = new Icon("\uea54"),
                    ["ArrowDown"] = new Icon("\ue94c"),
                    ["Replay"] = new Icon("\ue9bc"),
                    ["FastRewand"] = new Icon("\ue9b1"),
                    ["PlayArrow"] = new Icon("\ue9ca"),
                    ["Pause"] = new Icon("\ue9c4"),
                    ["FastForward"] = new Icon("\ue9b0"),
                    ["Redo"] = new Icon("\ue9b4"),
                    ["FullScreen"] = new Icon("\ue9d2"),
                    ["FullScreenExit"] = new Icon("\ue9d3"),
                    ["Close"] = new Icon("\ue98e"),
                    ["LiveTv"] = new Icon("\ue9f3"),
                    ["ArrowDropDown"] = new Icon("\ue945"),
                    ["Carousel"] = new Icon("\uea1e"),
                    ["Info"] = new Icon("\ue9e9"),
                    ["Delete"] = new Icon("\ue9ad"),
                    ["DeleteAll"] = new Icon("\ue9af"),
                    ["DeletePermanently"] = new Icon("\ue9ae"),
                    ["Record"] = new Icon("\uea50"),
                    ["RecordYes"] = new Icon("\uea52"),
                    ["CloudOff"] = new Icon("\ue996"),
                    ["Done"] = new Icon("\ue98c"),
                    ["Restore"] = new Icon("\ue910"),
                    ["Lens"] = new Icon("\ue9c7"),
                    ["Eye"] = new Icon("\uea46"),
                    ["CrossedEye"] = new Icon("\uea47"),
                    ["ChevronRight"] = new Icon("\ue94b"),
                    ["PlayOutline"] = new Icon("\ue9cc"),
                    ["Subtitles"] = new Icon("\ue980"),
                    ["Settings"] = new Icon("\ue9e1"),
                    ["Sort"] = new Icon("\ue96d"),
                    ["AddedToFavorites"] = new Icon("\ue99e"),
                    ["RemovedFromFavorites"] = new Icon("\ue99f"),
                    ["ThumbUp"] = new Icon("\ue9ab"),
                    ["ThumbDown"] = new Icon("\ue9ac"),
                    ["OpenInNew"] = new Icon("\uea09"),
                    ["GiftCard"] = new Icon("\ue91c"),
                    ["ViewModule"] = new Icon("\uea23"),
                    ["ContactSupport"] = new Icon("\uea53"),
                    ["ShoppingBasket"] = new Icon("\ue9f2"),
                    ["StarBorder"] = new Icon("\ue9a2"),
                    ["Star"] = new Icon("\ue9a0"),
                    ["Shop"] = new Icon("\uea58"),
                    ["AlternateEmail"] = new Icon("\uea4f"),
                    ["SkipNext"] = new Icon("\ue9b2"),
                    ["SkipPrevious"] = new Icon("\ue9b3"),
                    ["PositionIndicator"] = new Icon("\ue9c1"),
                    ["NoTimeshift"] = new Icon("\uea59"),
                    ["RestrictionInfo"] = new Icon("\uea5c"),
                    ["NoRePlay"] = new Icon("\uea5a"),
                    ["NoRestart"] = new Icon("\uea5b"),
                    ["Blackout"] = new Icon("\uea2b"),
                    ["NoRecord"] = new Icon("\uea51"),
                    ["Search"] = new Icon("\ue96a"),
                    ["Movies"] = new Icon("\ue9f8"),
                    ["Television"] = new Icon("\ue9f3"),
                    ["Clock"] = new Icon("\ue90e"),
                    ["Person"] = new Icon("\ue905"),
                    ["Menu"] = new Icon("\ue900"),
                    ["Book"] = new Icon("\ue964"),
                    ["ThreeDots"] = new Icon("\ue904"),
                    ["ChevronRight"] = new Icon("\ue94b"),
                    ["ExpandLess"] = new Icon("\ue94d"),
                    ["18"] = new Icon("\uea70"),
                    ["ChildCare"] = new Icon("\uea71"),
                    ["Share"] = new Icon("\uea44"),
                    ["AdRestriction"] = new Icon("\uea74"),
                    ["Chapters"] = new Icon("\uea78"),
                    ["CheckBox"] = new Icon("\ue98a"),
                    ["CheckBoxOutline"] = new Icon("\ue989"),
                    ["PictureInPicture"] = new Icon("\ue9e0")
                };
            }
        }

        /// <summary>
        /// Nested, so outside code names it FontIcons.Icon; its strings are plain settable
        /// properties with no checks, so null or empty values are accepted as given.
        /// </summary>
        public class Icon
        {
            public string Android { get; set; }
            public string Ios { get; set; }
            /// <summary>
            /// Lets the two platforms carry different glyph strings: the first argument is stored
            /// as Android and the second as Ios.
            /// </summary>
            public Icon(string android, string ios)
            {
                Android = android;
                Ios = ios;
            }
            /// <summary>
            /// Used by every entry in the table above; the one string is stored for both platforms,
            /// so Android and Ios hold the same value for these icons.
            /// </summary>
            public Icon(string universalCodename)
            {
                Android = universalCodename;
                Ios = universalCodename;
            }
        }
    }
}
