/*
 * Platform contract that returns the current parent window as an untyped object.
 */
namespace calsato.DS
{
    public interface IParentWindowLocatorService
    {
        object GetCurrentParentWindow();
    }
}
