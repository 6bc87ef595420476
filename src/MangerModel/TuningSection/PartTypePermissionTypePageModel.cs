/*
 * A class with no members; MappingProfile defines no map for it.
 */
namespace MangerModel.TuningSection
{
    public class PartTypePermissionTypePageModel
    {
    }
}
