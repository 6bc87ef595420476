/*
 * Contract for reading a client's modules as an untyped result and saving a module view model,
 * returning an integer.
 */
using Core.Model;
using Model.ClientSection;
using MangerModel.ClientSection;
using Microsoft.EntityFrameworkCore;

namespace MangerService.ClientSection
{
    public interface IClientModuleService : IBaseService
    {

        Task<object> GetClientModule(int clientId);
        Task<int> Save(ClientModuleViewModel model, string mangerId);
    }
}
