/*
 * Contract for client lockers: base CRUD, deactivation by id, and full or lightweight lists for
 * one client.
 */
using Model;
using MangerModel.ClientSection;

namespace MangerService.ClientSection
{

    public interface IClientLockerService : IBaseBusinessService<Model.ClientSection.ClientLocker, ClientLockerViewModel>
    {
        Task<bool> Deactivate(int id, string managerId);
        Task<List<ClientLockerViewModel>> GetByClientId(int id);
        Task<object> GetAllSimple(int clientId);
    }
}
