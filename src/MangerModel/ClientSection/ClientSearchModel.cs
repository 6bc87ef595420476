/*
 * A class without members, so it carries no search data.
 */
namespace MangerModel.ClientSection
{
    public class ClientSearchModel
    {
    }
}
