/*
 * Shows the EULA, the terms record with id 3380, in a web view. If the terms table is empty, or
 * that record is missing or holds the placeholder text, it downloads the terms list and stores
 * each item before reading the record back. Unlike the disclaimer page, it opens no processing
 * window during the download. The stored text passes through two AppUtils replacements and
 * HtmlAgilityPack to become HtmlViewer's source. The shared progress ring is on while this runs
 * and off once it ends or returns early.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Essentials;
using Acr.UserDialogs;
using HtmlAgilityPack;
using calsato.Utilities;
using calsato.Data.RS;
using calsato.Data.Models;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Extensions;

namespace calsato.Views.Menu
{
    public partial class Eula : ContentPage
    {
        public Eula()
        {
            var vm = new TermsViewModel();
            InitializeComponent();
            BindingContext = vm;
            // Runs without being awaited, so the page appears before the EULA text arrives.
            PopulateBrowser();
        }

        private void Back()
        {
            Navigation.PopModalAsync();
        }


        private async void PopulateBrowser()
        {
            AppUtils.AppActions.ProgressRing = true;
            // Only NetworkAccess.None counts as offline. In that case a stored EULA is not shown
            // either; only the alert appears.
            if (Connectivity.NetworkAccess != NetworkAccess.None)
            {
                // A table that already holds rows but lacks 3380 still triggers a download, since
                // the disclaimer may have been cached alone.
                if ((await AppParts.TermsDataBase.GetTermsAsync()).Count < 1 ||
                    (await AppParts.TermsDataBase.GetRecordAsync(A => A.terms_id == 3380))?.terms_text is null or "NO TERMS RECORD")
                {
                    HttpResponseMessage resp =
                        await GeneralRS.GetData("fetchdisclaimer/in/3380");
                    IList<TermsEula> eulalist =
                        await GeneralRS.HandleJsonContentAsync<Collection<Terms>, TermsEula>(resp);

                    // A null result ends with an "Unknown" toast and an empty viewer.
                    if (eulalist == null)
                    {
                        this.ToastError("Unknown");
                        AppUtils.AppActions.ProgressRing = false;
                        return;
                    }

                    foreach (TermsEula eulaitem in eulalist)
                    {
                        // The "(!--" and "--)" markers are stripped, so "(!--a--)" becomes "a".
                        // DateTime.Parse throws on a date string it cannot read.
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
                        await AppParts.TermsDataBase.AddRecordAsync(eula);
                    }
                }

                // try get the current eula
                var currentEula = await AppParts.TermsDataBase.GetRecordAsync(A => A.terms_id == 3380);
                // Null means no record with id 3380 exists even after any download.
                if (currentEula == null)
                {
                    this.ToastError("Unknown");
                    AppUtils.AppActions.ProgressRing = false;
                    return;
                }

                HtmlDocument html = new HtmlDocument();
                // Carriage returns are replaced before the symbol replacement. HtmlAgilityPack
                // reparses the result, and OuterHtml becomes the web view source.
                html.LoadHtml(AppUtils.ReplaceHtmlInTextWithSymbol(AppUtils.ReplaceCarriageReturns(currentEula.terms_text)));
                HtmlViewer.Source = new HtmlWebViewSource { Html = html.DocumentNode.OuterHtml };
            }
            else
            {
                UserDialogs.Instance.Alert("Network appears to be offline. Please check network connected and try again.",
                    "No network connection.", "Ok");
            }
            // Always cleared on the normal path; the early returns clear it on their own.
            AppUtils.AppActions.ProgressRing = false;
        }
    }
}
