/*
 * Contract for managing client users, which are keyed by string ids rather than the integer ids of
 * the base business services. It covers insert, edit, search, password update and change,
 * deactivation and lookup by id. Every call except Search also takes the acting manager's id.
 */
using Microsoft.EntityFrameworkCore;
using Core.Model;
using MangerModel.ClientUserSection;

namespace MangerService.ClientUserSection
{
    public interface IClientUserService : IBaseService
    {
        Task<ClientUserViewModel> Insert(ClientUserViewModel model, string managerId);
        Task<ClientUserViewModel> Edit(ClientUserViewModel model, string managerId);
        Task<SearchResponseViewModel> Search(ClientUserSearchModel model);
        Task<bool> UpdatePassword(UpdatePasswordViewModel model, string managerId);
        Task<bool> DeactiveClientUser(string id, string managerId);
        Task<ClientUserViewModel> GetById(string id, string managerId);
        Task<bool> ChangePassword(ChangeClientUserLoginCreditional model, string managerId);
    }
}
