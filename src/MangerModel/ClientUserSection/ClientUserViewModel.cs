/*
 * Declares a memberless class; MappingProfile defines no map for it.
 */
namespace MangerModel.ClientUserSection
{
    public class ClientUserViewModel
    {
    }
}
