/*
 * Code-behind for a page of filter checkboxes. Each time the page appears, every listed checkbox
 * is wired to one handler and the view model refreshes. After that, any check change runs the view
 * model's ChangeCommand. The page and its XAML bindings share the one FiltersPageVM created with
 * the page. Build reloads the XAML and returns the new content.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using calsato.Data.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FiltersPage : ContentPage
    {
        public FiltersPage()
        {
            InitializeComponent();
            // The property initializer has already run before the constructor body, so this binds
            // the page's own view model instance.
            BindingContext = ViewModel;
        }

        /// <summary>
        /// The page's view model; each page has its own.
        /// </summary>
        public FiltersPageVM ViewModel { get; } = new FiltersPageVM();

        /// <summary>
        /// The page's content made anew from its XAML.
        /// </summary>
        public View Build()
        {
            // InitializeComponent builds a fresh set of controls and named fields, so the new
            // checkboxes get the handler only when OnAppearing next runs.
            InitializeComponent();
            return Content;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
            VehiclePassCheckbox.CheckedChanged += OnFilterChanged;
            PetzCheckbox.CheckedChanged += OnFilterChanged;
            PicnicCheckbox.CheckedChanged += OnFilterChanged;
            NaturalCheckbox.CheckedChanged += OnFilterChanged;
            ScreenEagles.CheckedChanged += OnFilterChanged;
            ScreenOwls.CheckedChanged += OnFilterChanged;
            ScreenButterflies.CheckedChanged += OnFilterChanged;
            ScreenHummingBirds.CheckedChanged += OnFilterChanged;
            PacCheckbox.CheckedChanged += OnFilterChanged;
            LandCheckbox.CheckedChanged += OnFilterChanged;
            MarineCheckbox.CheckedChanged += OnFilterChanged;
            MarineTxBeachcomber.CheckedChanged += OnFilterChanged;
            MarineMareCheckbox.CheckedChanged += OnFilterChanged;
            MarineWaterCheckbox.CheckedChanged += OnFilterChanged;
            MarineEduCheckbox.CheckedChanged += OnFilterChanged;
            WrapInTealPass.CheckedChanged += OnFilterChanged;
            WrapInLANLEBEX.CheckedChanged += OnFilterChanged;
            WrapInTravisAudubon.CheckedChanged += OnFilterChanged;
            WrapInAudubonTexas.CheckedChanged += OnFilterChanged;
            WrapInSelfCheckin.CheckedChanged += OnFilterChanged;
            WrapInNationalBroadband.CheckedChanged += OnFilterChanged;
            WrapInCCCamping.CheckedChanged += OnFilterChanged;

            ViewModel.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Runs for every checkbox; the view model counts the checked filters again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterChanged(object sender, CheckedChangedEventArgs e)
        {
            // The command receives null as its parameter, so neither the checkbox that changed nor
            // its new state is passed on.
            ViewModel.ChangeCommand.Execute(null);
        }

        /// <summary>
        /// The same for every switch.
        /// </summary>
        private void OnFilterToggled(object sender, ToggledEventArgs e)
        {
            ViewModel.ChangeCommand.Execute(null);
        }
    }
}
