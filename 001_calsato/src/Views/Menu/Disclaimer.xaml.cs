/*
 * Shows the disclaimer in a web view from the local terms record with terms_id 3381. When the
 * terms table is empty, or that record is missing or holds placeholder text, it first downloads
 * the terms list and stores each item as a Terms record. It then reads the record back, runs the
 * text through two AppUtils replacements and HtmlAgilityPack, and sets the result as HtmlViewer's
 * HTML source. The shared progress ring in AppUtils.AppActions is switched on at the start and off
 * when loading ends or stops early.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using Acr.UserDialogs;
using HtmlAgilityPack;
using calsato.Data.Models;
using calsato.Utilities;
using calsato.Data.RS;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace calsato.Views.Menu
{
    public partial class Disclaimer : ContentPage
    {
        public Disclaimer()
        {
            var vm = new TermsViewModel();
            InitializeComponent();
            BindingContext = vm;
            // PopulateBrowser is async void and not awaited, so the constructor returns at its
            // first await and the viewer is filled later.
            PopulateBrowser();
        }

        private void Back()
        {
            // The page is opened modally, so it is closed by popping the modal stack.
            Navigation.PopModalAsync();
        }

        private async void PopulateBrowser()
        {
            // Set before the connectivity check so the ring covers both the database reads and the
            // download.
            AppUtils.AppActions.ProgressRing = true;
            // Any access other than None counts as online, including local or constrained access.
            // When offline, only the alert is shown, so a disclaimer already stored is not
            // displayed either.
            if (Connectivity.NetworkAccess != NetworkAccess.None)
            {
                // Fetches when the terms table is empty, holds no 3381 row yet (the EULA may be
                // cached alone) or the disclaimer row has the placeholder text.
                if ((await AppParts.TermsDataBase.GetTermsAsync()).Count < 1 ||
                    (await AppParts.TermsDataBase.GetRecordAsync(A => A.terms_id == 3381))?.terms_text is null or "NO TERMS RECORD")
                {
                    // The processing window appears only when a download is needed.
                    AppUtils.ShowProcessingWindow();

                    HttpResponseMessage resp =
                        await GeneralRS.GetData("fetchdisclaimer/in/3381");
                    IList<TermsEula> eulalist = (await GeneralRS
                        .HandleJsonContentAsync<Collection<Terms>, TermsEula>(resp));

                    // A null list ends loading with an "Unknown" toast and leaves the viewer
                    // empty.
                    if (eulalist == null)
                    {
                        this.ToastError("Unknown");
                        AppUtils.AppActions.ProgressRing = false;
                        return;
                    }

                    foreach (TermsEula eulaitem in eulalist)
                    {
                        // Each item is mapped field by field. The comment markers are removed, so
                        // "(!--x--)" becomes "x". Both dates go through DateTime.Parse, which
                        // throws on text it cannot read. terms_force_accept is set to true for
                        // every record.
                        Terms eula = new Terms
                        {
                            terms_text = eulaitem.EulaText.Replace("(!--", "").Replace("--)", ""),
                            terms_title = eulaitem.EulaTitle,
                            terms_id = eulaitem.EulaId,
                            terms_type = eulaitem.EulaType,
                            terms_version = eulaitem.EulaVersion,
                            terms_effective_date = DateTime.Parse(eulaitem.EulaEffectiveDate),
                            terms_force_accept = true,
                            terms_last_date = DateTime.Parse(eulaitem.EulaLastDate)
                        };
                        // Records are added one at a time in list order. The lookup below finds
                        // the disclaimer only if one of them carries id 3381.
                        await AppParts.TermsDataBase.AddRecordAsync(eula);
                    }
                }

                // try get the current disclaimer
                var disclaimer = await AppParts.TermsDataBase.GetRecordAsync(A => A.terms_id == 3381);
                // Null here means that even after the fetch, no record with id 3381 was stored.
                if (disclaimer == null)
                {
                    this.ToastError("Unknown");
                    AppUtils.AppActions.ProgressRing = false;
                    return;
                }

                HtmlDocument html = new HtmlDocument();
                // Carriage returns are replaced first, then the symbol replacement runs on that
                // result. OuterHtml gives back the parsed document as one HTML string.
                html.LoadHtml(AppUtils.ReplaceHtmlInTextWithSymbol(AppUtils.ReplaceCarriageReturns(disclaimer.terms_text)));
                HtmlViewer.Source = new HtmlWebViewSource { Html = html.DocumentNode.OuterHtml };
            }
            else
            {
                UserDialogs.Instance.Alert("Network appears to be offline. Please check network connected and try again.",
                    "No network connection.", "Ok");
            }
            // The progress ring is cleared on every path except the early returns above, which
            // clear it themselves.
            AppUtils.AppActions.ProgressRing = false;
        }
    }
}
