/*
 * A memberless class that MappingProfile does not map.
 */
namespace MangerModel.ClientUserSection
{
    public class ClientUserPermissionViewModel
    {
    }
}
