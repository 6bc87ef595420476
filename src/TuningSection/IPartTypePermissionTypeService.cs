/*
 * Contract for part types with their permission types: page models for one manager, a full
 * view-model list, and Operation, which applies a page model and reports success.
 */
using Microsoft.EntityFrameworkCore;

using Model.TuningSection;
using MangerModel.TuningSection;

namespace MangerService.TuningSection
{
    public interface IPartTypePermissionTypeService: IBaseService
    {
        Task<List<PartTypePermissionTypePageModel>> GetPartTypeWithPermissions(string mangerId);
        Task<List<PartTypePermissionTypeViewModel>> GetAll();
        Task<bool> Operation(PartTypePermissionTypePageModel model, string mangerId);
    }
}
