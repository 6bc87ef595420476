/*
 * A class without members, so it carries no data.
 */
namespace MangerModel.ClientUserSection
{
    public class UpdatePasswordViewModel
    {
    }
}
