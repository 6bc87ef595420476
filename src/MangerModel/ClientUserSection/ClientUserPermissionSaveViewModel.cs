/*
 * Declares a class with no members, so it holds no data.
 */
namespace MangerModel.ClientUserSection
{
    public class ClientUserPermissionSaveViewModel
    {
    }
}
