/*
 * Contract for reading the modules of one user within a client and saving a user-module view model
 * under a manager id, returning an integer.
 */
using Model;
using Core.Model;
using Model.ClientSection;
using MangerModel.ClientSection;
using MangerModel.ClientUserSection;
using Microsoft.EntityFrameworkCore;

namespace MangerService.ClientUserSection
{
    public interface IClientUserModuleService : IBaseService
    {
        Task<object> GetClientUserModule(int clientId, string clientUserId);
        Task<int> Save(ClientUserModuleViewModel model, string managerId);
    }
}
