/*
 * Modal page listing the parks that have no Passport entry as radio buttons. Setting the binding
 * context in the constructor fires OnBindingContextChanged, which builds the list from the local
 * database. Tapping a park closes the modal and hands its code to the view model's
 * AddUniquePassportPark.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calsato.Data.ViewModel;

namespace calsato.Views.Passport
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PassportParkSelect : ContentPage
	{
        public PassportParkSelect()
        {
            InitializeComponent();
            // Setting this context triggers OnBindingContextChanged, which builds the list.
            BindingContext = new PassportParkSelectVM();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The park list is rebuilt each time the binding context is set, because the tap
            // handler casts BindingContext to PassportParkSelectVM.
            GenerateParkRadioButtons();
        }

        private void GenerateParkRadioButtons()
        {
            // Both tables are read once per build. Each park is then checked against every
            // Passport row.
            var parks = App.Connection.Table<Data.Models.Parks>().ToList();
            var passportParks = App.Connection.Table<Data.Models.Passport>().ToList();

            foreach (var park in parks.OrderBy(p => p.Name))
            {
                // Park Id must be an integer string: "12" gives 12, and anything else makes
                // int.Parse throw. The code is declared inside the loop, so each button's handler
                // keeps its own value.
                int parkCode = int.Parse(park.Id);
                bool added = false;

                if (passportParks != null)
                {
                    foreach (var p in passportParks)
                    {
                        // Parks are matched to Passport rows by name, not by Id; one match is
                        // enough to leave the park out.
                        if (p.ParkName == park.Name)
                        {
                            added = true;

                            break;
                        }
                    }
                }

                if (!added)
                {
                    RadioButton rb = new RadioButton();
                    rb.Value = parkCode;
                    // All buttons share one group, so checking one unchecks any other.
                    rb.GroupName = "UniqueParks";
                    rb.Content = "  " + park.Name;
                    rb.ControlTemplate = (ControlTemplate)Resources["RadioButtonTransparentTemplate"];
                    // The handler closes the modal first, then starts the add.
                    rb.CheckedChanged += (s, e) =>
                    {
                        Device.InvokeOnMainThreadAsync(() =>
                        {
                            Navigation.PopModalAsync();

                            // The context is read when the handler runs, so it must still be a
                            // PassportParkSelectVM then.
                            var ctx = (PassportParkSelectVM)BindingContext;

                            // The add runs on a separate task and is not awaited, so its errors do
                            // not reach this handler.
                            Task.Factory.StartNew(async () => await ctx.AddUniquePassportPark(parkCode));
                        });
                    };

                    // Each row is a 50-high Grid holding the button and a 1-high hairline in the
                    // "HairlineRow" color.
                    ParksStack.Children.Add(new Grid
                    {
                        Children =
                        {
                            new StackLayout
                            { Spacing = 10, Orientation = StackOrientation.Horizontal,
                                Children =
                                {
                                    rb
                                }
                            },
                            new BoxView { HeightRequest = 1, Color = (Color)App.Current.Resources[ "HairlineRow" ] }
                            
                        },
                        HeightRequest = 50
                    });
                }
            }
        }
    }
}
