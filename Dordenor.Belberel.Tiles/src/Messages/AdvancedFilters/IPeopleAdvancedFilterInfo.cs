/*
 * People filter request adding a role codename to the inherited codenames.
 */
namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface IPeopleAdvancedFilterInfo: ICodenamesAdvancedFilterInfo
    {
        string RoleCodename { get; set; }
    }
}
