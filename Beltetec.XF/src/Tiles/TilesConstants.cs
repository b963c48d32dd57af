namespace Beltetec.XF.Tiles
{
    /// <summary>
    ///     Константы-идентификаторы предустановленных тайлов.
    /// </summary>
    public static class TilesConstants
    {
        /// <summary>
        /// Тайл для отображения рекомендованного контента (EPG/VoD).
        /// </summary>
        public const string RecommendedEpgAssetImageOnly = "recommended-epg-asset-image-only";
        /// <summary>
        /// The VoD counterpart of the EPG tile. Const values are copied into calling assemblies
        /// when they compile, so changing a string means rebuilding them.
        /// </summary>
        public const string RecommendedVodAssetImageOnly = "recommended-vod-asset-image-only";
        /// <summary>
        /// The series variant. All three identifiers end in the same image-only suffix.
        /// </summary>
        public const string RecommendedSeriesAssetImageOnly = "recommended-series-asset-image-only";

        /// <summary>
        /// Константы, определяющие значимые identifier'ы данных, получаемых у тайла "Recommended EPG asset"
        /// </summary>
        public static class CustomCodenames
        {
            /// <summary>
            /// Данные о постере контента.
            /// </summary>
            public const string ImageOnly = "imageOnly";
        }
    }
}
