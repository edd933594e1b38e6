/*
 * Shows a fixed HTML page in the web view named HtmlViewer. The constructor builds the XAML
 * controls, then PopulateBrowser wraps a literal markup string in an HtmlWebViewSource and assigns
 * it. The page fetches no data itself, and everything shown comes from the single embedded iframe
 * in that markup.
 */
using Plugin.Connectivity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParkFeed : ContentPage
    {
        public ParkFeed()
        {
            InitializeComponent();
            // PopulateBrowser must run after InitializeComponent, because HtmlViewer is only set
            // by that call.
            PopulateBrowser();
        }
        private void PopulateBrowser()
        {
            HtmlWebViewSource htmlSource = new HtmlWebViewSource();
            // In this verbatim string each doubled quote becomes one quote. The iframe sets its
            // own fixed size in its style attribute.
            htmlSource.Html = @"<head>
	<body data-twttr-rendered=""true"">
		<iframe id=""twitter-widget-1"" scrolling=""no"" frameborder=""0"" allowtransparency=""true"" class=""twitter-timeline twitter-timeline-rendered"" title=""Twitter Timeline"" src=""https://syndication.twitter.com/srv/timeline-profile/screen-name/sampleoutdoors?ref_src=twsrc%5Etfw&amp;theme=light&amp;screenName=sampleoutdoors&amp;settings=%7B%22customisationVars%22%3A%7B%22profileImageSize%22%3A%22normal%22%2C%22ctaFollow%22%3A%22Follow%22%2C%22showFollowerCount%22%3Afalse%2C%22original_referer%22%3A%22http%3A%2F%2Fapp.parkservice.example%2Fxamarin%2Fsocial%22%2C%22status%22%3A%7B%22text%22%3A%22Support%20the%20management%20and%20protection%20of%20the%20state&#39;s%20natural%2C%20historical%2C%20and%20cultural%20resources%20by%20making%20a%20tax-deductible%20donation%20online%20through%20our%20Adopt-a-Park%20program!%22%2C%22href%22%3A%22http%3A%2F%2Fparkfriends.example%2Fadoptapark%22%7D%2C%22theme%22%3A%7B%22bg%22%3A%22%23011F6C%22%2C%22link%22%3A%22%23ffffff%22%2C%22tweet%22%3A%22%23011F6C%22%2C%22tweetLinks%22%3A%22%23ffffff%22%2C%22tweetBg%22%3A%22%23ffffff%22%2C%22cta%22%3A%22%23005C84%22%7D%7D%7D"" style=""width: 500; height: 500; position: static; visibility: visible;"">
		</iframe>
	</body>
</head>
";
            // Setting Source starts the load. It happens only once, from the constructor.
            HtmlViewer.Source = htmlSource;
        }
    }
}
