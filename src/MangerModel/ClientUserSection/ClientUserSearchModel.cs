/*
 * A class with no members, carrying no search data.
 */
namespace MangerModel.ClientUserSection
{
    public class ClientUserSearchModel
    {
    }
}
