/*
 * A memberless class; SqlContext has no DbSet for it, so it gets no table.
 */
namespace Model.TuningSection
{
    public class Town
    {
    }
}
