/*
 * Returns the page configuration entries, typed through an alias to the contracts PageConfigItem.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Collections.Generic;
using PageConfigItem = VellaTix.Contracts.Configurations.PageConfigItem;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IPagesConfig
    {
        IEnumerable<PageConfigItem> GetPagesConfig();
    }
}
