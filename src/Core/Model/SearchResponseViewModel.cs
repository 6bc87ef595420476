/*
 * Declares a class with no members, so it carries no data.
 */
namespace Core.Model
{
    public class SearchResponseViewModel
    {
    }
}
