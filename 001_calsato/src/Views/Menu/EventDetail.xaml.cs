using Acr.UserDialogs;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel;
using calsato.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Views.Menu
{
    public partial class EventDetail
    {
        /// <summary>
        /// Opened modally from EventList.
        /// </summary>
        public EventDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// EventListVM's payload: {5, the tapped event, all groups} or {4, the park}; an event is
        /// read from its page.
        /// </summary>
        public EventDetail(object[] data) : this()
        {
            var vm = new EventDetailVM();
            BindingContext = vm;
            if (data[1] is Event tapped)
            {
                vm.Event = tapped;
                vm.Init();
                vm.Refresh();
            }
        }
    }
}
