/*
 * A navigation bar grid whose write-only properties forward a message, its styling, and the look
 * and command of two buttons to the named XAML children. Each setter only assigns, so the values
 * live on the child views and cannot be read back through NavBar. Two static callbacks shaped like
 * bindable property change handlers set a button's BindingContext to the new command value.
 */
using Rg.Plugins.Popup.Extensions;
using calsato.Partials;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavBar : Grid
    {
        public NavBar()
        {
            InitializeComponent();
        }

        public string Message
        {
            set => Label.Text = value;
        }
        public Color MessageColor
        {
            set => Label.TextColor = value;
        }
        public double MessageFontSize
        {
            set => Label.FontSize = value;
        }
        public Font MessageFont
        {
            // Only the font's attributes, such as bold or italic, are copied; size comes from
            // MessageFontSize.
            set => Label.FontAttributes = value.FontAttributes;
        }

        public string Button1Title
        {
            set => Button1.Text = value;
        }
        public ImageSource Button1Image
        {
            set => Button1.ImageSource = value;
        }
        public double Button1Width
        {
            set => Button1.WidthRequest = value;
        }
        public bool Button1IsVisible
        {
            set => Button1.IsVisible = value;
        }
        public bool Button1IsEnabled
        {
            set => Button1.IsEnabled = value;
        }
        public Command Button1Command
        {
            set => Button1.Command = value;
        }

        /// <summary>
        /// Sets Button1's BindingContext to the new command object; the cast yields null if
        /// bindable is not a NavBar.
        /// </summary>
        public static void OnButton1CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as NavBar).Button1.BindingContext = newValue;
        }

        public string Button2Title
        {
            set => Button2.Text = value;
        }
        public ImageSource Button2Image
        {
            set => Button2.ImageSource = value;
        }
        public double Button2Width
        {
            set => Button2.WidthRequest = value;
        }
        public bool Button2IsVisible
        {
            set => Button2.IsVisible = value;
        }
        public bool Button2IsEnabled
        {
            set => Button2.IsEnabled = value;
        }
        public Command Button2Command
        {
            set => Button2.Command = value;
        }

        /// <summary>
        /// Same as the Button1 callback, for Button2.
        /// </summary>
        public static void OnButton2CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as NavBar).Button2.BindingContext = newValue;
        }
    }
}
