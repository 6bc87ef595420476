/*
 * Contract for reading a client's configuration entries and for saving a whole list of them for
 * that client under a manager id.
 */
using Core.Model;
using Model;
using MangerModel.ClientSection;

namespace MangerService.ClientSection
{
    public interface IClientConfigurationService : IBaseService
    {
        Task<List<ClientConfigurationViewModel>> GetClientConfiguration(int clientId);
        Task<List<ClientConfigurationViewModel>> Save(List<ClientConfigurationViewModel> list, int clientId, string mangerId);
    }
}
