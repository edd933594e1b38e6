/*
 * Code-behind for a XAML resource dictionary; the constructor loads the markup-defined resources
 * into this dictionary through InitializeComponent.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Styles
{
    public partial class DefaultTheme : ResourceDictionary
    {
        public DefaultTheme()
        {
            InitializeComponent();
        }

        private void __InitComponentRuntime()
        {
        }
    }
}
