/*
 * People filter response adding a role codename and a name to its options.
 */
namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface IPeopleAdvancedFilterResponse: IOptionsFilterResponse
    {
        string RoleCodename { get; set; }
        string Name { get; set; }
    }
}
