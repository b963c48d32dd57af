namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ContentsOrder
    {
        Default = 0,
        Title = 1,
        PublishDate = 2,
        VersionDate = 3,
        /// <summary>
        /// Custom attribute type int need for that
        /// </summary>
        CustomAttribute = 4,
        /// <summary>
        /// OrderNumber is 5 and was added after CustomAttribute.
        /// </summary>
        OrderNumber = 5,
        StartContentAvailabilityDesc = 6
    }
}
