/*
 * A class without members, so it carries no data.
 */
namespace MangerModel.TuningSection
{
    public class StateViewModel
    {
    }
}
