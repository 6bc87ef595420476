/*
 * A memberless class; SqlContext has no DbSet for it, so it gets no table.
 */
namespace Model.ClientSection
{
    public class Client
    {
    }
}
