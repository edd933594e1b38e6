using Xamarin.Forms;

namespace calsato.Utility
{
    /// <summary>
    /// Currently defines no members.
    /// </summary>
    public static class Colors
    {
    } // class Colors
} // namespace calsato.Utility
