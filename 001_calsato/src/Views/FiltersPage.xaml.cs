using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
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
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
            // Handlers are attached every time the page appears and never detached, so a second
            // appearance makes each change call OnFilterChanged once more per appearance.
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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Runs for every checkbox; it ignores which checkbox changed and its new state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterChanged(object sender, CheckedChangedEventArgs e)
        {
            // Null entries in the selectable list are skipped.
            foreach (var t in StateParkSettingsDO.StateParkFilterSettings.SelectableFilters)
            {
                if (t == null)
                {
                    continue;
                }
                // Removes each selectable filter that is currently active; this clears those
                // filters rather than adding the one just checked.
                if (StateParkSettingsDO.StateParkFilterSettings.Contains(t))
                {
                    StateParkSettingsDO.StateParkFilterSettings.StateParkFilters.Remove(t);
                }
            }
        }
    }
}
