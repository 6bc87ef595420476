/*
 * Contract for listing a client user's permissions for a manager and saving a permission set,
 * returning an integer.
 */
using Core.Model;
using MangerModel.ClientUserSection;

namespace MangerService.ClientUserSection
{
    public interface IClientUserPermissionService : IBaseService
    {
        Task<List<ClientUserPermissionViewModel>> GetClientUserPermission(string clientUserId, string managerId);
        Task<int> Save(ClientUserPermissionSaveViewModel model, string managerId);
    }
}
