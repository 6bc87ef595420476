/*
 * Declares a class with no members, so it holds no data.
 */
namespace MangerModel.MangerSection
{
    public class IsAuthenticatedModel
    {
    }
}
