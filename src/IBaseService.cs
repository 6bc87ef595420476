/*
 * A memberless interface; BaseService implements it without taking on any obligation.
 */
namespace MangerService
{
    public interface IBaseService
    {
    }
}
