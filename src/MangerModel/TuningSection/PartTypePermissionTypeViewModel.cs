/*
 * Declares a memberless class that MappingProfile does not map.
 */
namespace MangerModel.TuningSection
{
    public class PartTypePermissionTypeViewModel
    {
    }
}
