namespace calsato {
    using Xamarin.Forms;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResource {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResource() {
        }

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("calsato.AppResource", typeof(AppResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string Messages {
            get {
                return ResourceManager.GetString("Messages", resourceCulture);
            }
        }
        
        internal static string ClosePage {
            get {
                return ResourceManager.GetString("ClosePage_Accessibility", resourceCulture);
            }
        }
        
        internal static string PreviousPage {
            get {
                return ResourceManager.GetString("PreviousPage_Accessibility", resourceCulture);
            }
        }
        
        internal static string ArtsParks {
            get {
                return ResourceManager.GetString("ArtsParks", resourceCulture);
            }
        }
        
        internal static string Directions {
            get {
                return ResourceManager.GetString("Directions", resourceCulture);
            }
        }
        
        internal static string Camping {
            get {
                return ResourceManager.GetString("Camping", resourceCulture);
            }
        }
        
        internal static string FreeFishingParks {
            get {
                return ResourceManager.GetString("FreeFishingParks", resourceCulture);
            }
        }
        
        internal static string GeocacheChallenge {
            get {
                return ResourceManager.GetString("GeocacheChallenge", resourceCulture);
            }
        }
        
        internal static string Hours {
            get {
                return ResourceManager.GetString("Hours", resourceCulture);
            }
        }
        
        internal static string Fees {
            get {
                return ResourceManager.GetString("Fees", resourceCulture);
            }
        }
        
        internal static string ParkPasses {
            get {
                return ResourceManager.GetString("ParkPasses", resourceCulture);
            }
        }
        
        internal static string SelectPark {
            get {
                return ResourceManager.GetString("SelectPark", resourceCulture);
            }
        }
        
        internal static string ParkRules {
            get {
                return ResourceManager.GetString("ParkRules", resourceCulture);
            }
        }
        
        internal static string RulesRegulations {
            get {
                return ResourceManager.GetString("RulesRegulations", resourceCulture);
            }
        }
        
        internal static string TexasStateParkPass {
            get {
                return ResourceManager.GetString("TexasStateParkPass", resourceCulture);
            }
        }
        
        internal static string TexasOutdoorFamily {
            get {
                return ResourceManager.GetString("TexasOutdoorFamily", resourceCulture);
            }
        }
        
        internal static string TexasBuffaloSoldiers {
            get {
                return ResourceManager.GetString("TexasBuffaloSoldiers", resourceCulture);
            }
        }
        
        internal static string WaterElectricSites {
            get {
                return ResourceManager.GetString("WaterElectricSites", resourceCulture);
            }
        }
        
        internal static string ViewTrailMaps {
            get {
                return ResourceManager.GetString("ViewTrailMaps", resourceCulture);
            }
        }
        
        internal static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }
        
        internal static string DarkSkiesProgram {
            get {
                return ResourceManager.GetString("DarkSkiesProgram", resourceCulture);
            }
        }
        
        internal static string Privacy {
            get {
                return ResourceManager.GetString("Privacy", resourceCulture);
            }
        }
        
        internal static string PrivacyPolicy {
            get {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }
        
        internal static string Disclaimer {
            get {
                return ResourceManager.GetString("Disclaimer", resourceCulture);
            }
        }
        
        internal static string JuniorRangerProgram {
            get {
                return ResourceManager.GetString("JuniorRangerProgram", resourceCulture);
            }
        }
        
        internal static string LogOut {
            get {
                return ResourceManager.GetString("LogOut", resourceCulture);
            }
        }
        
        internal static string Eula {
            get {
                return ResourceManager.GetString("Eula", resourceCulture);
            }
        }
        
        internal static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        
        internal static string Donate {
            get {
                return ResourceManager.GetString("Donate", resourceCulture);
            }
        }
        
        internal static string LastUpdate {
            get {
                return ResourceManager.GetString("LastUpdate", resourceCulture);
            }
        }
        
        internal static string MapsDirections {
            get {
                return ResourceManager.GetString("MapsDirections", resourceCulture);
            }
        }
        
        internal static string MapsGuides {
            get {
                return ResourceManager.GetString("MapsGuides", resourceCulture);
            }
        }
        
        internal static string Menu {
            get {
                return ResourceManager.GetString("Menu", resourceCulture);
            }
        }
        
        internal static string MenuCaps {
            get {
                return ResourceManager.GetString("MenuCaps", resourceCulture);
            }
        }
        
        internal static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        
        internal static string MyParks {
            get {
                return ResourceManager.GetString("MyParks", resourceCulture);
            }
        }
        
        internal static string OfficialGuide {
            get {
                return ResourceManager.GetString("OfficialGuide", resourceCulture);
            }
        }
        
        internal static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        internal static string WhenAddingPark {
            get {
                return ResourceManager.GetString("WhenAddingPark", resourceCulture);
            }
        }
        
        internal static string LogIn {
            get {
                return ResourceManager.GetString("LogIn", resourceCulture);
            }
        }
        
        internal static string LoginNoSpace {
            get {
                return ResourceManager.GetString("LoginNoSpace", resourceCulture);
            }
        }
        
        internal static string LoginSavePassport {
            get {
                return ResourceManager.GetString("LoginSavePassport", resourceCulture);
            }
        }
        
        internal static string LogoutNoSpace {
            get {
                return ResourceManager.GetString("LogoutNoSpace", resourceCulture);
            }
        }
        
        internal static string EmailAddress {
            get {
                return ResourceManager.GetString("EmailAddress", resourceCulture);
            }
        }
        
        internal static string AutomaticAppContentUpdates {
            get {
                return ResourceManager.GetString("AutomaticAppContentUpdates", resourceCulture);
            }
        }
        
        internal static string Submit {
            get {
                return ResourceManager.GetString("Submit", resourceCulture);
            }
        }
        
        internal static string CancellingRequest {
            get {
                return ResourceManager.GetString("CancellingRequest", resourceCulture);
            }
        }
        
        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        internal static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        internal static string ResetPassword {
            get {
                return ResourceManager.GetString("ResetPassword", resourceCulture);
            }
        }
        
        internal static string AllowFoundationEmails {
            get {
                return ResourceManager.GetString("AllowFoundationEmails", resourceCulture);
            }
        }
        
        internal static string EmailSignedUp {
            get {
                return ResourceManager.GetString("EmailSignedUp", resourceCulture);
            }
        }
        
        internal static string EmailSignUpFailed {
            get {
                return ResourceManager.GetString("EmailSignUpFailed", resourceCulture);
            }
        }
        
        internal static string CheckNewAppContent {
            get {
                return ResourceManager.GetString("CheckNewAppContent", resourceCulture);
            }
        }
        
        internal static string VerifyAppCanUseCellular {
            get {
                return ResourceManager.GetString("VerifyAppCanUseCellular", resourceCulture);
            }
        }
        
        internal static string CheckUpdatesAppStore {
            get {
                return ResourceManager.GetString("CheckUpdatesAppStore", resourceCulture);
            }
        }
        
        internal static string AppChecksLatestData {
            get {
                return ResourceManager.GetString("AppChecksLatestData", resourceCulture);
            }
        }
        
        internal static string AppVersion {
            get {
                return ResourceManager.GetString("AppVersion", resourceCulture);
            }
        }
        
        internal static string Build {
            get {
                return ResourceManager.GetString("Build", resourceCulture);
            }
        }
        
        internal static string TxAppVersionNumber {
            get {
                return ResourceManager.GetString("TxAppVersionNumber", resourceCulture);
            }
        }
        
        internal static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        internal static string Filters {
            get {
                return ResourceManager.GetString("Filters", resourceCulture);
            }
        }
        
        internal static string SelectParkNearby {
            get {
                return ResourceManager.GetString("SelectParkNearby", resourceCulture);
            }
        }
        
        internal static string AccessibleFacilities {
            get {
                return ResourceManager.GetString("AccessibleFacilities", resourceCulture);
            }
        }
        
        internal static string NoNotes {
            get {
                return ResourceManager.GetString("NoNotes", resourceCulture);
            }
        }
        
        internal static string NowYoureHere {
            get {
                return ResourceManager.GetString("NowYoureHere", resourceCulture);
            }
        }
        
        internal static string Overview {
            get {
                return ResourceManager.GetString("Overview", resourceCulture);
            }
        }
        
        internal static string ParkEvents {
            get {
                return ResourceManager.GetString("ParkEvents", resourceCulture);
            }
        }
        
        internal static string ParkPrograms {
            get {
                return ResourceManager.GetString("ParkPrograms", resourceCulture);
            }
        }
        
        internal static string Parks {
            get {
                return ResourceManager.GetString("Parks", resourceCulture);
            }
        }
        
        internal static string ParksNearMe {
            get {
                return ResourceManager.GetString("ParksNearMe", resourceCulture);
            }
        }
        
        internal static string ParkHasActiveAlerts {
            get {
                return ResourceManager.GetString("ParkHasActiveAlerts", resourceCulture);
            }
        }
        
        internal static string ParkWebPages {
            get {
                return ResourceManager.GetString("ParkWebPages", resourceCulture);
            }
        }
        
        internal static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        internal static string Reserve {
            get {
                return ResourceManager.GetString("Reserve", resourceCulture);
            }
        }
        
        internal static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        internal static string SelectVisitDate {
            get {
                return ResourceManager.GetString("SelectVisitDate", resourceCulture);
            }
        }
        
        internal static string SharePark {
            get {
                return ResourceManager.GetString("SharePark", resourceCulture);
            }
        }
        
        internal static string ShowNearMe {
            get {
                return ResourceManager.GetString("ShowNearMe", resourceCulture);
            }
        }
        
        internal static string SupportMainText {
            get {
                return ResourceManager.GetString("SupportMainText", resourceCulture);
            }
        }
        
        internal static string EmailUpdates {
            get {
                return ResourceManager.GetString("EmailUpdates", resourceCulture);
            }
        }
        
        internal static string Twitter {
            get {
                return ResourceManager.GetString("Twitter", resourceCulture);
            }
        }
        
        internal static string Facebook {
            get {
                return ResourceManager.GetString("Facebook", resourceCulture);
            }
        }
        
        internal static string Instagram {
            get {
                return ResourceManager.GetString("Instagram", resourceCulture);
            }
        }
        
        internal static string AllDatesEvent {
            get {
                return ResourceManager.GetString("AllDatesEvent", resourceCulture);
            }
        }
        
        internal static string DownloadCalendar {
            get {
                return ResourceManager.GetString("DownloadCalendar", resourceCulture);
            }
        }
        
        internal static string SeeUpcomingEvents {
            get {
                return ResourceManager.GetString("SeeUpcomingEvents", resourceCulture);
            }
        }
        
        internal static string InternetConnectionReqdViewEvents {
            get {
                return ResourceManager.GetString("InternetConnectionReqdViewEvents", resourceCulture);
            }
        }
        
        internal static string TexasCCCParks {
            get {
                return ResourceManager.GetString("TexasCCCParks", resourceCulture);
            }
        }
        
        internal static string TexasStateParks {
            get {
                return ResourceManager.GetString("TexasStateParks", resourceCulture);
            }
        }
        
        internal static string LANLEBEXEsTwitter {
            get {
                return ResourceManager.GetString("LANLEBEXEsTwitter", resourceCulture);
            }
        }
        
        internal static string LANLEBEXFacebookPage {
            get {
                return ResourceManager.GetString("LANLEBEXFacebookPage", resourceCulture);
            }
        }
        
        internal static string TPWDFLickr {
            get {
                return ResourceManager.GetString("TPWDFLickr", resourceCulture);
            }
        }
        
        internal static string LANLEBEXGooglePlus {
            get {
                return ResourceManager.GetString("LANLEBEXGooglePlus", resourceCulture);
            }
        }
        
        internal static string LANLEBEXInstagram {
            get {
                return ResourceManager.GetString("LANLEBEXInstagram", resourceCulture);
            }
        }
        
        internal static string LANLEBEXParksTwitter {
            get {
                return ResourceManager.GetString("LANLEBEXParksTwitter", resourceCulture);
            }
        }
        
        internal static string LANLEBEXPinterest {
            get {
                return ResourceManager.GetString("LANLEBEXPinterest", resourceCulture);
            }
        }
        
        internal static string LANLEBEXYoutubeChannel {
            get {
                return ResourceManager.GetString("LANLEBEXYoutubeChannel", resourceCulture);
            }
        }
        
        internal static string Video {
            get {
                return ResourceManager.GetString("Video", resourceCulture);
            }
        }
        
        internal static string FacilitiesAmenities {
            get {
                return ResourceManager.GetString("FacilitiesAmenities", resourceCulture);
            }
        }
        
        internal static string OfflineMapLoading {
            get {
                return ResourceManager.GetString("OfflineMapLoading", resourceCulture);
            }
        }
        
        internal static string Social {
            get {
                return ResourceManager.GetString("Social", resourceCulture);
            }
        }
        
        internal static string SocialMedia {
            get {
                return ResourceManager.GetString("SocialMedia", resourceCulture);
            }
        }
        
        internal static string AccessibilityHeader {
            get {
                return ResourceManager.GetString("AccessibilityHeader", resourceCulture);
            }
        }
        
        internal static string SaveParks {
            get {
                return ResourceManager.GetString("SaveParks", resourceCulture);
            }
        }
        
        internal static string Advertisement {
            get {
                return ResourceManager.GetString("Advertisement", resourceCulture);
            }
        }
        
        internal static string AppSupport {
            get {
                return ResourceManager.GetString("AppSupport", resourceCulture);
            }
        }
        
        internal static string EmailUs {
            get {
                return ResourceManager.GetString("EmailUs", resourceCulture);
            }
        }
        
        internal static string ParksInPassport {
            get {
                return ResourceManager.GetString("ParksInPassport", resourceCulture);
            }
        }
        
        internal static string ThisWhereParksPassport {
            get {
                return ResourceManager.GetString("ThisWhereParksPassport", resourceCulture);
            }
        }
        
        internal static string ParksYouHaveSaved {
            get {
                return ResourceManager.GetString("ParksYouHaveSaved", resourceCulture);
            }
        }
        
        internal static string ThisWhereSavedParks {
            get {
                return ResourceManager.GetString("ThisWhereSavedParks", resourceCulture);
            }
        }
        
        internal static string AddToSaved {
            get {
                return ResourceManager.GetString("AddToSaved", resourceCulture);
            }
        }
        
        internal static string Favorites {
            get {
                return ResourceManager.GetString("Favorites", resourceCulture);
            }
        }
        
        internal static string QuestionsIssuesErrors {
            get {
                return ResourceManager.GetString("QuestionsIssuesErrors", resourceCulture);
            }
        }
        
        internal static string ViewAllParks {
            get {
                return ResourceManager.GetString("ViewAllParks", resourceCulture);
            }
        }
        
        internal static string AddParkPassport {
            get {
                return ResourceManager.GetString("AddParkPassport", resourceCulture);
            }
        }
        
        internal static string BuyParkPass {
            get {
                return ResourceManager.GetString("BuyParkPass", resourceCulture);
            }
        }
        
        internal static string InYourPassport {
            get {
                return ResourceManager.GetString("InYourPassport", resourceCulture);
            }
        }
        
        internal static string SeeWhatToDo {
            get {
                return ResourceManager.GetString("SeeWhatToDo", resourceCulture);
            }
        }
        
        internal static string TexasStateParksAmbassadors {
            get {
                return ResourceManager.GetString("TexasStateParksAmbassadors", resourceCulture);
            }
        }
        
        internal static string AddNewVisit {
            get {
                return ResourceManager.GetString("AddNewVisit", resourceCulture);
            }
        }
        
        internal static string AddPassport {
            get {
                return ResourceManager.GetString("AddPassport", resourceCulture);
            }
        }
        
        internal static string AddAPark {
            get {
                return ResourceManager.GetString("AddAPark", resourceCulture);
            }
        }
        
        internal static string RemoveVisit {
            get {
                return ResourceManager.GetString("RemoveVisit", resourceCulture);
            }
        }
        
        internal static string SelectParksToSave {
            get {
                return ResourceManager.GetString("SelectParksToSave", resourceCulture);
            }
        }
        
        internal static string ThingsToDo {
            get {
                return ResourceManager.GetString("ThingsToDo", resourceCulture);
            }
        }
        
        internal static string AddNote {
            get {
                return ResourceManager.GetString("AddNote", resourceCulture);
            }
        }
        
        internal static string SaveNote {
            get {
                return ResourceManager.GetString("SaveNote", resourceCulture);
            }
        }
        
        internal static string EditNote {
            get {
                return ResourceManager.GetString("EditNote", resourceCulture);
            }
        }
        
        internal static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        internal static string ViewNote {
            get {
                return ResourceManager.GetString("ViewNote", resourceCulture);
            }
        }
        
        internal static string ViewParkPage {
            get {
                return ResourceManager.GetString("ViewParkPage", resourceCulture);
            }
        }
        
        internal static string ViewPark {
            get {
                return ResourceManager.GetString("ViewPark", resourceCulture);
            }
        }
        
        internal static string List {
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        
        internal static string YouAreLoggedIn {
            get {
                return ResourceManager.GetString("YouAreLoggedIn", resourceCulture);
            }
        }
        
        internal static string Legal {
            get {
                return ResourceManager.GetString("Legal", resourceCulture);
            }
        }
        
        internal static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        internal static string MainPageTitle {
            get {
                return ResourceManager.GetString("MainPageTitle", resourceCulture);
            }
        }
        
        internal static string NearMeTab {
            get {
                return ResourceManager.GetString("NearMeTab", resourceCulture);
            }
        }
        
        internal static string SearchTab {
            get {
                return ResourceManager.GetString("SearchTab", resourceCulture);
            }
        }
        
        internal static string PassportPageTitle {
            get {
                return ResourceManager.GetString("PassportPageTitle", resourceCulture);
            }
        }
        
        internal static string SavedPageTitle {
            get {
                return ResourceManager.GetString("SavedPageTitle", resourceCulture);
            }
        }
        
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        internal static string NoEvents {
            get {
                return ResourceManager.GetString("NoEvents", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string No_Internet_Title {
            get {
                return ResourceManager.GetString("No_Internet_Title", resourceCulture);
            }
        }
        
        internal static string No_Internet_Message_Messages {
            get {
                return ResourceManager.GetString("No_Internet_Message_Messages", resourceCulture);
            }
        }
        
        internal static string Error_Label {
            get {
                return ResourceManager.GetString("Error_Label", resourceCulture);
            }
        }
        
        internal static string Error_Message {
            get {
                return ResourceManager.GetString("Error_Message", resourceCulture);
            }
        }
        
        internal static string ModeBuiltin {
            get {
                return ResourceManager.GetString("ModeBuiltin", resourceCulture);
            }
        }
        
        internal static string ModeOnline {
            get {
                return ResourceManager.GetString("ModeOnline", resourceCulture);
            }
        }
        
        internal static string ModeOffline {
            get {
                return ResourceManager.GetString("ModeOffline", resourceCulture);
            }
        }
        
        internal static string MessConnAppUnavailable {
            get {
                return ResourceManager.GetString("MessConnAppUnavailable", resourceCulture);
            }
        }
        
        internal static string Settings_Media_Prompt {
            get {
                return ResourceManager.GetString("Settings_Media_Prompt", resourceCulture);
            }
        }
        
        internal static string New_Update {
            get {
                return ResourceManager.GetString("New_Update", resourceCulture);
            }
        }
        
        internal static string New_Update_Dtl {
            get {
                return ResourceManager.GetString("New_Update_Dtl", resourceCulture);
            }
        }
        
        internal static string New_Update_Dtl_Not_Ready {
            get {
                return ResourceManager.GetString("New_Update_Dtl_Not_Ready", resourceCulture);
            }
        }
        
        internal static string No_Internet {
            get {
                return ResourceManager.GetString("No_Internet", resourceCulture);
            }
        }
        
        internal static string Updating_News {
            get {
                return ResourceManager.GetString("Updating_News", resourceCulture);
            }
        }
        
        internal static string Error_Try_Again {
            get {
                return ResourceManager.GetString("Error_Try_Again", resourceCulture);
            }
        }
        
        internal static string Internet_Available {
            get {
                return ResourceManager.GetString("Internet_Available", resourceCulture);
            }
        }
        
        internal static string Filter_Appling_Title {
            get {
                return ResourceManager.GetString("Filter_Appling_Title", resourceCulture);
            }
        }
        
        internal static string Filter_Applying_Message {
            get {
                return ResourceManager.GetString("Filter_Applying_Message", resourceCulture);
            }
        }
        
        internal static string FilterNoMatchingParks {
            get {
                return ResourceManager.GetString("FilterNoMatchingParks", resourceCulture);
            }
        }
        
        internal static string Location_Unable_Determine {
            get {
                return ResourceManager.GetString("Location_Unable_Determine", resourceCulture);
            }
        }
        
        internal static string Location_Not_Available {
            get {
                return ResourceManager.GetString("Location_Not_Available", resourceCulture);
            }
        }
        
        internal static string Location_Permission_Not_Authorized {
            get {
                return ResourceManager.GetString("Location_Permission_Not_Authorized", resourceCulture);
            }
        }
        
        internal static string LocationAlertMessage {
            get {
                return ResourceManager.GetString("LocationAlertMessage", resourceCulture);
            }
        }
        
        internal static string OpenSettings {
            get {
                return ResourceManager.GetString("OpenSettings", resourceCulture);
            }
        }
        
        internal static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        internal static string CloseNearMe {
            get {
                return ResourceManager.GetString("CloseNearMe", resourceCulture);
            }
        }
        
        internal static string SearchParks {
            get {
                return ResourceManager.GetString("SearchParks", resourceCulture);
            }
        }
        
        internal static string ParkNotSupported {
            get {
                return ResourceManager.GetString("ParkNotSupported", resourceCulture);
            }
        }
        
        internal static string New_Size_Boundry {
            get {
                return ResourceManager.GetString("New_Size_Boundry", resourceCulture);
            }
        }
        
        internal static string AlertErrorTitle {
            get {
                return ResourceManager.GetString("AlertErrorTitle", resourceCulture);
            }
        }
        
        internal static string AlertRemovedVisitError {
            get {
                return ResourceManager.GetString("AlertRemovedVisitError", resourceCulture);
            }
        }
        
        internal static string LoadImages {
            get {
                return ResourceManager.GetString("LoadImages", resourceCulture);
            }
        }
        
        internal static string NavBar_Passport {
            get {
                return ResourceManager.GetString("NavBar_Passport", resourceCulture);
            }
        }
        
        internal static string No_Internet_Message_Passport {
            get {
                return ResourceManager.GetString("No_Internet_Message_Passport", resourceCulture);
            }
        }
        
        internal static string Notes_Alert_Title {
            get {
                return ResourceManager.GetString("Notes_Alert_Title", resourceCulture);
            }
        }
        
        internal static string Notes_Save_Error {
            get {
                return ResourceManager.GetString("Notes_Save_Error", resourceCulture);
            }
        }
        
        internal static string Notes_Save_Success {
            get {
                return ResourceManager.GetString("Notes_Save_Success", resourceCulture);
            }
        }
        
        internal static string Offline_Save {
            get {
                return ResourceManager.GetString("Offline_Save", resourceCulture);
            }
        }
        
        internal static string Online_Save {
            get {
                return ResourceManager.GetString("Online_Save", resourceCulture);
            }
        }
        
        internal static string OkButtonText {
            get {
                return ResourceManager.GetString("OkButtonText", resourceCulture);
            }
        }
        
        internal static string ParkJsonError {
            get {
                return ResourceManager.GetString("ParkJsonError", resourceCulture);
            }
        }
        
        internal static string ParkNotSelectedMessage {
            get {
                return ResourceManager.GetString("ParkNotSelectedMessage", resourceCulture);
            }
        }
        
        internal static string PassportEditError {
            get {
                return ResourceManager.GetString("PassportEditError", resourceCulture);
            }
        }
        
        internal static string PassportRemoveError {
            get {
                return ResourceManager.GetString("PassportRemoveError", resourceCulture);
            }
        }
        
        internal static string RemovedParkMessage {
            get {
                return ResourceManager.GetString("RemovedParkMessage", resourceCulture);
            }
        }
        
        internal static string RemovedVisitMessage {
            get {
                return ResourceManager.GetString("RemovedVisitMessage", resourceCulture);
            }
        }
        
        internal static string ResponseParkDetailError {
            get {
                return ResourceManager.GetString("ResponseParkDetailError", resourceCulture);
            }
        }
        
        internal static string PassportSignedIn {
            get {
                return ResourceManager.GetString("PassportSignedIn", resourceCulture);
            }
        }
        
        internal static string RemoveFromSaved {
            get {
                return ResourceManager.GetString("RemoveFromSaved", resourceCulture);
            }
        }
        
        internal static string Visited {
            get {
                return ResourceManager.GetString("Visited", resourceCulture);
            }
        }
        
        internal static string CheckIn {
            get {
                return ResourceManager.GetString("CheckIn", resourceCulture);
            }
        }
        
        internal static string ChooseDay {
            get {
                return ResourceManager.GetString("ChooseDay", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        internal static string CheckedIn {
            get {
                return ResourceManager.GetString("CheckedIn", resourceCulture);
            }
        }
        
        internal static string ShowPark {
            get {
                return ResourceManager.GetString("ShowPark", resourceCulture);
            }
        }
        
        internal static string RemoveVisitQuestion {
            get {
                return ResourceManager.GetString("RemoveVisitQuestion", resourceCulture);
            }
        }
        
        internal static string RemovingVisit {
            get {
                return ResourceManager.GetString("RemovingVisit", resourceCulture);
            }
        }
        
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        internal static string ContinueAsVisitor {
            get {
                return ResourceManager.GetString("ContinueAsVisitor", resourceCulture);
            }
        }
        
        internal static string ReserveConfirm {
            get {
                return ResourceManager.GetString("ReserveConfirm", resourceCulture);
            }
        }
        
        internal static string NoNetworkCheckin {
            get {
                return ResourceManager.GetString("NoNetworkCheckin", resourceCulture);
            }
        }
        
        internal static string ParksList {
            get {
                return ResourceManager.GetString("ParksList", resourceCulture);
            }
        }
        
        internal static string CallPark {
            get {
                return ResourceManager.GetString("CallPark", resourceCulture);
            }
        }
        
        internal static string ParkImages {
            get {
                return ResourceManager.GetString("ParkImages", resourceCulture);
            }
        }
        
        internal static string ParkDetailNotFound {
            get {
                return ResourceManager.GetString("ParkDetailNotFound", resourceCulture);
            }
        }
        
        internal static string NoNetworkAlertMessage {
            get {
                return ResourceManager.GetString("NoNetworkAlertMessage", resourceCulture);
            }
        }
        
        internal static string BrowsingOffline {
            get {
                return ResourceManager.GetString("BrowsingOffline", resourceCulture);
            }
        }
        
        internal static string ReservationProfile {
            get {
                return ResourceManager.GetString("ReservationProfile", resourceCulture);
            }
        }
        
        internal static string PassportEmpty {
            get {
                return ResourceManager.GetString("PassportEmpty", resourceCulture);
            }
        }
    }
}
