using System;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// How many cells of one type are built ahead of the first screen (the early tile pool).
    /// Stored as JSON, so the type is kept by its assembly-qualified name.
    /// </summary>
    public class EarlyTilePoolDefinitionModel
    {
        public EarlyTilePoolDefinitionModel()
        {
        }

        public EarlyTilePoolDefinitionModel(Type cellType, int count)
        {
            CellTypeName = cellType?.AssemblyQualifiedName;
            Count = count;
        }

        public string CellTypeName { get; set; }

        public int Count { get; set; }
    }
}
