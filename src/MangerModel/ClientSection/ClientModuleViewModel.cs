/*
 * Declares a memberless class that MappingProfile does not map.
 */
namespace MangerModel.ClientSection
{
    public class ClientModuleViewModel
    {
    }
}
