/*
 * A memberless class that carries no data.
 */
namespace MangerModel.MangerSection
{
    public class TokenRequest
    {
    }
}
