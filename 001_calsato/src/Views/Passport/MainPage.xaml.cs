using System.Threading.Tasks;
using calsato.Data.ViewModel;
using calsato.Data.ViewModel.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Passport
{
    /// <summary>
    /// The passport tab: the parks with recorded visits (PassportHomeVM); a park opens its visits.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        readonly PassportHomeVM viewModel = new PassportHomeVM();

        public MainPage()
        {
            InitializeComponent();
            viewModel.OnParkDetailRequest = OnParkDetailRequest;
            viewModel.OnMessageLabelChanged = OnMessageLabelChanged;
            PassportParkDetailVM.Instance.OnParkDetailRequest = OnParkDetailRequest;
            PassportParkDetailVM.Instance.OnMessageLabelChanged = OnMessageLabelChanged;
            viewModel.Init();
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.Init();
            viewModel.Refresh();
        }

        /// <summary>
        /// The park asked for (ParkId) into the park's detail, or with its visits into the visits
        /// view model; false when the park is not stored.
        /// </summary>
        private Task<bool> OnParkDetailRequest(ViewModelBase request)
        {
            if (request is ParkDetailViewModel detail)
            {
                detail.Park = App.Connection.GetParkByCode(detail.ParkId);
                return Task.FromResult(detail.ValidPark);
            }
            var visits = (PassportParkDetailVM)request;
            visits.Park = App.Connection.GetParkByCode(visits.ParkId);
            if (visits.Park == null)
            {
                return Task.FromResult(false);
            }
            visits.GetPassportVisits();
            return Task.FromResult(true);
        }

        private void OnMessageLabelChanged(string source, string message)
        {
            MessageLabel.Text = message;
            MessageLabel.IsVisible = true;
        }
    }
}
