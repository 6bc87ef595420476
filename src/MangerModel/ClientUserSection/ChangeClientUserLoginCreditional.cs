/*
 * Declares a memberless class that carries no data.
 */
namespace MangerModel.ClientUserSection
{
    public class ChangeClientUserLoginCreditional
    {
    }
}
