/*
 * Supplies the default early tile pool definition models through a get-only list property.
 */
using VellaTix.Sdk.XF.Models;
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.Services
{
    public interface IDefaultEarlyTilePoolDefiniton
    {
        List<EarlyTilePoolDefinitionModel> DefaulEarlyTilePoolDefinitions { get; }
    }
}
