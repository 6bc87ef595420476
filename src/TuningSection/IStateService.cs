/*
 * Extends base CRUD for states with a bulk insert of a list and a listing of one country's states.
 */
using Model;
using Model.TuningSection;
using MangerModel.TuningSection;

namespace MangerService.TuningSection
{
    public interface IStateService : IBaseBusinessService<State, StateViewModel>
    {
        Task<bool> InsertList(List<StateViewModel> list, string mangerId);
        Task<List<StateViewModel>> GetAllByCountryId(int countryId);
    }
}
