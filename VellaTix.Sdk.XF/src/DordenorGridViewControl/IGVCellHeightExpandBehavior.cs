namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    /// <summary>
    /// Controls how grid cell heights grow to fit their content.
    /// </summary>
    public enum IGVCellHeightExpandBehavior
    {
        NoExpand,
        ExpandToHighest,

        Auto,
        
        AutoPerRow,

        // Every cell takes the full height of its row (FavoriteVodsPage).
        Fill
    }
} 
