/*
 * Declares a class with no members and no DbSet in SqlContext.
 */
namespace Model.ClientSection
{
    public class ClientBranch
    {
    }
}
