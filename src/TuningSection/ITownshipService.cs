/*
 * Extends base CRUD for townships with a bulk insert and a listing of one town's townships.
 */
using Model;
using Model.TuningSection;
using MangerModel.TuningSection;

namespace MangerService.TuningSection
{
    public interface ITownshipService : IBaseBusinessService<Township, TownshipViewModel>
    {
        Task<bool> InsertList(List<TownshipViewModel> list, string mangerId);
        Task<List<TownshipViewModel>> GetAllByTownId(int townId);
    }
}
