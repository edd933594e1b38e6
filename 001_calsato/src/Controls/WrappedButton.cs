using Xamarin.Forms;

namespace calsato.Controls
{
    /// <summary>
    /// A button with its own platform renderer.
    /// </summary>
    public class WrappedButton : Button
    {
    }
}
