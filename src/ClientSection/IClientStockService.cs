/*
 * Contract implemented by ClientStockService: base CRUD for client stock plus deactivation, a
 * view-model list and an id-and-name list per client.
 */
using Model;
using MangerModel.ClientSection;

namespace MangerService.ClientSection
{
    public interface IClientStockService: IBaseBusinessService<Model.ClientSection.ClientStock, ClientStockViewModel>
    {
        Task<bool> Deactivate(int id, string managerId);
        Task<List<ClientStockViewModel>> GetByClientId(int id);
        Task<object> GetAllSimple(int clientId);
    }
}
