/*
 * Gives entities the ClientId that NextCode filters on when counting.
 */
namespace Core.Interface
{
    public interface IClientInterface
    {
        int ClientId { get; set; }
    }
}
