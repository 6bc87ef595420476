/*
 * Contract for clients: base CRUD plus search by a search model, deactivation, a lightweight list
 * of all clients, and a check on whether one client is active.
 */
using Core.Model;
using Microsoft.EntityFrameworkCore;
using Model.ClientSection;
using MangerModel.ClientSection;

namespace MangerService.ClientSection
{


    public interface IClientService : IBaseBusinessService<Client, ClientViewModel>
    {
        Task<SearchResponseViewModel> Search(ClientSearchModel model);
        Task<bool> Deactivate(int id, string managerId);
        Task<object> GetAllSimple();
        Task<bool> CheckIsClientActive(int clientId);
    }
}
