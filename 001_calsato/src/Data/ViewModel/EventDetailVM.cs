/*
 * Fills the event detail screen for one Event. Init turns the event's start date and park id into
 * an EventApiResult, and Refresh then sets the title, date and location name from it and starts
 * fetching the event's web page. The fetched HtmlDocument goes through four pull methods in turn,
 * each filling bindable properties such as dates, location links, contact details, the calendar
 * link and the description HTML from known div classes. Those values therefore arrive after
 * Refresh has returned. The commands act on that scraped state, so the dates list, map link, email
 * and calendar download only work once the page has been parsed. Event must be set and Init called
 * before Refresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Acr.UserDialogs;
using HtmlAgilityPack;
using SQLite;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel.Base;
using calsato.DS;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// View model for the event detail screen. The bound values live in the backing fields and
    /// reach the view through property change notifications.
    /// </summary>
    public class EventDetailVM : ViewModelBase
    {
        #region Parameter
        private Parks             _park;
        private Event             _event;

        private string            _title              = null;
        private string            _whenDate           = null;
        private bool              _isMultipleDates    = false;

        private bool              _isLocation         = false;
        private string            _locationName       = null;
        private string            _urlLocation        = null;
        private string            _urlMap             = null;

        /// <summary>
        /// Null until a page with a date section is parsed. It then holds the non-blank date texts
        /// in page order, and DateList passes them on.
        /// </summary>
        private List<string>      _recurringDates     = null;

        private string            _contactName        = null;
        private string            _contactPhone       = null;
        private string            _contactEmail       = null;

        /// <summary>
        /// Set from the footer's calendar link. DownloadCalendarCommand hands it to the platform
        /// downloader exactly as found, and it is null until PullContactData finds one.
        /// </summary>
        private string            _calendarDownloadUrl = null;

        private HtmlWebViewSource _bodyHtml           = null;
        private string            _htmlText           = null;
        #endregion

        #region Getter
        string TAG { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The event's date and park ids under the events API's names; Init fills it.
        /// </summary>
        public EventApiResult ApiResult { get; set; }
        #endregion

        #region Setter
        /// <summary>
        /// Must be set before Init, because Init, Refresh and the pull methods read _event
        /// directly.
        /// </summary>
        public Event Event {
            get => _event;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _event, value);
            }
        }

        public string Title {
            get => _title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _title, value);
            }
        }

        /// <summary>
        /// Refresh sets this from the API date and the event's time. PullDateData later overwrites
        /// it with the first scraped date when the page lists more than one date.
        /// </summary>
        public string WhenDate {
            get => _whenDate;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _whenDate, value);
            }
        }

        public bool IsMultipleDates {
            get => _isMultipleDates;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _isMultipleDates, value);
            }
        }

        public bool IsLocation {
            get => _isLocation;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _isLocation, value);
            }
        }

        public string LocationName {
            get => _locationName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _locationName, value);
            }
        }

        public string UrlLocation {
            get => _urlLocation;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _urlLocation, value);
            }
        }

        public string UrlMap {
            get => _urlMap;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _urlMap, value);
            }
        }

        public string ContactName {
            get => _contactName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _contactName, value);
            }
        }

        public string ContactPhone {
            get => _contactPhone;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _contactPhone, value);
            }
        }

        public string ContactEmail {
            get => _contactEmail;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _contactEmail, value);
            }
        }

        public string CalendarDownloadUrl {
            get => _calendarDownloadUrl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _calendarDownloadUrl, value);
            }
        }

        public HtmlWebViewSource BodyHtml {
            get => _bodyHtml;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _bodyHtml, value);
            }
        }

        public string HtmlText {
            get => _htmlText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _htmlText, value);
            }
        }
        #endregion

        #region Command
        public System.Windows.Input.ICommand BackCommand         { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public System.Windows.Input.ICommand DateListCommand     { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public System.Windows.Input.ICommand ViewLocationCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public System.Windows.Input.ICommand EmailCommand        { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public System.Windows.Input.ICommand DownloadCalendarCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        #endregion

        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventDetailVM() : base()
        {
            this.BackCommand           = new Command(async () => Back());
            this.DateListCommand       = new Command(async () => DateList());
            this.ViewLocationCommand   = new Command(async () => {
                                             // The map link comes from PullLocationData. Before
                                             // the page is parsed, or when the location section
                                             // has fewer than two links, the command does nothing.
                                             if (!String.IsNullOrEmpty(_urlMap))
                                                 await Xamarin.Essentials.Browser.OpenAsync(_urlMap);
                                         });
            // Opens the mail composer with an empty subject and body, addressed to the scraped
            // contact email. It does nothing while no email has been scraped.
            this.EmailCommand          = new Command(() => {
                                             if (!String.IsNullOrEmpty(_contactEmail))
                                                 Xamarin.Essentials.Email.ComposeAsync("", "", _contactEmail);
                                         });
            this.DownloadCalendarCommand = new Command(() => CalendarDownload());
        }
        #endregion

        #region Function
        /// <summary>
        /// Builds ApiResult from the current event. A start of DateTime.MinValue gives an empty
        /// date string; otherwise only the date part is kept as yyyy-MM-dd, and the time of day is
        /// dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            // The parks API gives the event one park id, its record id here.
            this.ApiResult = new EventApiResult {
                event_date  = _event.Start == DateTime.MinValue ? "" : _event.Start.ToString("yyyy-MM-dd"),
                unparkrecid = _event.park_unit_id,
            };
        }

        /// <summary>
        /// Needs Init first because it reads ApiResult. An empty event_date leaves WhenDate empty,
        /// and a location of "DISABLED" is shown as no location. The HTML fetch is started without
        /// being awaited, so the scraped fields fill in after this method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh()
        {
            this.Title        = _event.Title;
            this.WhenDate     = (!string.IsNullOrEmpty(this.ApiResult.event_date))
                                    ? DateTool.EventDate(this.ApiResult.event_date, _event.time)
                                    : "";
            this.LocationName = (_event.Location == "DISABLED") ? "" : _event.Location;
            RetrieveEventDetailHtml();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void Back()
        {
            await App.Current.MainPage.Navigation.PopModalAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void DateList()
        {
            try
            {
                object[] obj = null;
                // Nothing is pushed when the event page gave no dates, so the command does nothing
                // on an empty or null list.
                if (_recurringDates != null && _recurringDates.Count > 0)
                {
                    obj = EventDatesInit(_recurringDates);
                }
                else
                    return;

                // Passes 6, the event title and the dates to the dates page. Any exception here,
                // including one from navigation, is only logged.
                await App.Current.MainPage.Navigation.PushModalAsync(new Views.Menu.EventDates(
                                   6, _event.Title,
                                   obj));
            }
            catch (Exception e)
            {
                calsato.Utility.Logger.Error(TAG, $"DateList: Exception {e.ToString()}");
            }
        }

        /// <summary>
        /// The dates as the dates page takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object[] EventDatesInit(List<string> dates)
        {
            return dates.Cast<object>().ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalendarDownload()
        {
            DependencyService.Get<IDownloader>().DownloadFile(_calendarDownloadUrl);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeterminePark()
        {
            string fileName = @"park.dat";
            if (this.ApiResult.unparkid == 21)
            {
                fileName = @"" + this.ApiResult.recreationgovid + ".dat";
            }
            else {
                fileName = @"" + this.ApiResult.unparkrecid + ".dat";
            }
            var parkJsonPath = Path.Combine(DependencyService.Get<IFileService>().GetLocalDirectory("data"), fileName);
            if (File.Exists(parkJsonPath))
            {
                _park = JsonConvert.DeserializeObject<Parks>(File.ReadAllText(parkJsonPath));
            } else
                _park = new Parks();
        }

        /// <summary>
        /// Fetches the event's page by its Url. A null document leaves every scraped field at its
        /// previous value. Each of the four pulls checks for its own section, so a missing section
        /// affects only its own fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void RetrieveEventDetailHtml() {
            HtmlDocument doc = await App.GeneralRS.EventDetailView(_event.Url);

            if (doc == null)
                return;

            PullDateData(doc);
            PullLocationData(doc);
            PullContactData(doc);
            PullOtherData(doc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PullDateData(HtmlDocument doc)
        {
            // Both an expanded-row div and at least one date-item div must exist somewhere in the
            // document. Otherwise the recurring dates and WhenDate stay as they were.
            if (doc.DocumentNode.SelectNodes("//div[@class='expanded-row']") != null &&
                doc.DocumentNode.SelectNodes("//div[@class='date-item']") != null)
            {
                System.Diagnostics.Debug.WriteLine("Found date section");

                // Starts a fresh list on each parse, so a second parse replaces the earlier dates
                // rather than appending to them.
                _recurringDates = new List<string>();
                var dateSection = doc.DocumentNode.SelectNodes("//div[@class='date-item']");

                foreach(var dateNode in dateSection)
                {
                    // Match the date section if empty string found
                    HtmlNode dateNodeContent = dateNode.SelectSingleNode(".//span[4]");
                    System.Diagnostics.Debug.WriteLine("dateNodeContent=" + (dateNodeContent == null));
                    // An item with no span matching span[4] is skipped. A matching span that holds
                    // only whitespace is skipped below, so only non-blank texts are kept.
                    if (dateNodeContent == null)
                        continue;
                    System.Diagnostics.Debug.WriteLine("dateNodeContent=" + dateNodeContent.InnerText.Trim());

                    bool foundEmptyString = false;

                    if ("" == dateNodeContent.InnerText.Trim()) 
                        foundEmptyString = true;

                    if (foundEmptyString != true)
                    {
                        // Selects the same span again, so the text added is the one just checked
                        // for blankness.
                        HtmlNode spanNode = dateNode.SelectSingleNode(".//span[4]"); // with node
                        if (spanNode != null)
                        {
                            string nodeText = spanNode.InnerText.Trim();
                            _recurringDates.Add(nodeText);
                        }
                    }
                }
                // A single date keeps the WhenDate set by Refresh. With three dates, for example,
                // WhenDate becomes the first of them and IsMultipleDates turns true. DateList
                // still opens for a single date, since it only needs a non-empty list.
                if (_recurringDates.Count > 1) {
                    this.WhenDate = _recurringDates[0];
                    this.IsMultipleDates = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PullLocationData(HtmlDocument doc)
        {
            // Without a location-details div, UrlLocation and UrlMap keep their current values.
            if (doc.DocumentNode.SelectSingleNode("//div[@class='location-details']") != null)
            {
                var locSection = doc.DocumentNode.SelectSingleNode("//div[@class='location-details']");

                var locNode = locSection.SelectSingleNode(".//h4");
                if (locNode != null)
                {
                    // A heading without a link, or a link without an href, gives no location URL.
                    this.UrlLocation = locNode.SelectSingleNode(".//a")?.Attributes["href"]?.Value;
                }

                // The map URL is the href of the second anchor anywhere in the section. For
                // example, the anchors [heading link, map link] give the map link. With fewer than
                // two anchors UrlMap is left untouched.
                var locMapNode = locSection.SelectNodes(".//a");
                if (locMapNode != null && locMapNode.Count > 1) {
                    this.UrlMap = locMapNode[1].Attributes["href"]?.Value;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PullContactData(HtmlDocument doc)
        {
            // Every contact value comes from the footer-last div, and only when that div contains
            // an h6.
            if (doc.DocumentNode.SelectSingleNode("//div[@class='footer-last']") != null)
            {
                var footerSection = doc.DocumentNode.SelectSingleNode("//div[@class='footer-last']");
                if (footerSection.SelectSingleNode(".//h6") != null)
                {
                    // h6[1] matches an h6 that is the first h6 under its own parent. The first
                    // such match in the footer becomes the contact name.
                    var contactNameNode = footerSection.SelectSingleNode(".//h6[1]");
                    if (contactNameNode != null)
                    {
                        this.ContactName = contactNameNode.InnerText.Trim();
                        System.Diagnostics.Debug.WriteLine("footerSection's contactnamenode=" + footerSection.SelectSingleNode(".//h6[1]").InnerText);
                    }

                    // Only the first overview-transz block is used for the phone. With two or more
                    // direct div children, the second child's text is taken; with exactly one, the
                    // whole block's text is taken. In both cases the word Phone is removed and the
                    // rest trimmed, so a label-plus-number text keeps only the number.
                    var contactPhoneNode = footerSection.SelectNodes(".//div[@class='overview-transz']")?[0];
                    if (contactPhoneNode != null) {
                        var phoneDivs = contactPhoneNode.SelectNodes("div");
                        if (phoneDivs != null && phoneDivs.Count > 1)
                        {
                            this.ContactPhone = phoneDivs[1].InnerText.Trim();
                            // Reads the backing field that the line above has just set, which is
                            // why the two assignments must stay in this order.
                            this.ContactPhone = _contactPhone.Replace("Phone", "").Trim();
                        }
                        else if (phoneDivs != null && phoneDivs.Count > 0)
                        {
                            this.ContactPhone = contactPhoneNode.InnerText.Trim();
                            this.ContactPhone = _contactPhone.Replace("Phone", "").Trim();
                        }

                    }

                    var contactEmailNode = footerSection.SelectNodes(".//div[@class='overview-transz']");
                    if(contactEmailNode != null)
                    {
                        var divs= contactEmailNode[0].SelectNodes("div");
                        // Fewer than four direct div children, or none at all, gives the whole
                        // block's text; otherwise the fourth child's text is used. The word Email
                        // is then removed and the rest trimmed, the same way as the phone label.
                        if(divs == null || divs.Count < 4)
                            this.ContactEmail = contactEmailNode[0].InnerText.Trim();
                        else
                            this.ContactEmail = divs[3].InnerText.Trim();
                        this.ContactEmail = _contactEmail.Replace("Email", "").Trim();
                    }

                    // The path starts with //, so it is evaluated from the document root and
                    // counts col-sm-12 divs across the whole page, not just the footer. The first
                    // anchor of the fourth such div supplies the calendar link.
                    var calendarNode = footerSection.SelectNodes("//div[@class='col-sm-12']");
                    if (calendarNode?.Count > 3)
                    {
                        var urlCalendar = calendarNode[3].SelectSingleNode(".//a");
                        if(urlCalendar != null)
                            this.CalendarDownloadUrl = urlCalendar.Attributes["href"].Value;
                    }

                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PullOtherData(HtmlDocument doc)
        {
            // With no view-content div, HtmlText is cleared. With one or two such divs it is left
            // as it was. With three or more, the description div inside the third one supplies the
            // inner HTML.
            if (doc.DocumentNode.SelectSingleNode("//div[@class='view-content']") != null)
            {
                var otherSection = doc.DocumentNode.SelectNodes("//div[@class='view-content']");

                if (otherSection != null && otherSection.Count > 2)
                {
                    // If the description div is absent, the description is left empty.
                    var itemScope = otherSection[2].SelectSingleNode(".//div[@itemprop='description articleBody']");
                    this.HtmlText = itemScope?.InnerHtml ?? "";
                }
            } else
            {
                // Section not found, set element as empty
                this.HtmlText = "";
            }
        }
        #endregion
    }
}
