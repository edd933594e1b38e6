/*
 * Platform service contract with a single call that opens the app's settings.
 */
namespace calsato.DS
{
    public interface IAppSettingsHelper
    {
        void OpenAppSettings();
    }
}
