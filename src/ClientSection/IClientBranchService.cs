/*
 * Contract for client branches: base CRUD plus soft deactivation, a per-client view-model list and
 * a lightweight per-client list.
 */
using Model;
using MangerModel.ClientSection;

namespace MangerService.ClientSection
{


    public interface IClientBranchService : IBaseBusinessService<Model.ClientSection.ClientBranch, ClientBranchViewModel>
    {
        Task<bool> Deactivate(int id, string managerId);
        Task<List<ClientBranchViewModel>> GetByClientId(int id);
        Task<object> GetAllSimple(int clientId);
    }
}
