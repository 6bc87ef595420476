/*
 * A class without members; MappingProfile defines no map for it.
 */
namespace MangerModel.ClientUserSection
{
    public class ClientUserModuleViewModel
    {
    }
}
