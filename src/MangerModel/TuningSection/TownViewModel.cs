/*
 * A memberless class; MappingProfile defines no map for it.
 */
namespace MangerModel.TuningSection
{
    public class TownViewModel
    {
    }
}
