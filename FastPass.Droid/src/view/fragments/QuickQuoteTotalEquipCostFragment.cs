/*
 * Shows the result of the quote priced on the calculate page and lets the user download it as a
 * PDF. OnCreateView binds the views and calls ShowQuotes. The UserVisibleHint setter calls
 * ShowQuotes again on each showing, so the page reflects the calculate page's static Quotes and
 * totals and CommonClass.isRPCalculated as they stand then. The PDF button runs CreatePDF_Click,
 * which uses the shared CommonClass.IsSubmitPdf as a busy flag. It then refreshes the request
 * header through getConfigResponse and awaits APIResponse.CreatePDF behind a progress bar.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using FastPass.Models;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Third page of the quick quote: the amount priced and the payment options the calculate page
    /// kept in QuickQuoteCalCulateFragment.Quotes, each with its Apply for credit action, and the
    /// quote's PDF.
    /// </summary>
    public class QuickQuoteTotalEquipCostFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Passed as the tag argument of APIResponse.CreatePDF.
        /// </summary>
        public static string TAG = "QuickQuote Result";
        View view;
        RecyclerView quoteRecyclerView;
        TextView tv_equipmentcostlabel, tv_totalAmt, createPDFBtn;
        /// <summary>
        /// These start as empty objects, and getConfigResponse replaces them only when the stored
        /// config has the matching parts; otherwise the empty ones go into the PDF request.
        /// </summary>
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        APIResponse APIResponse = new APIResponse();
        HPProgressBar hpProgressBar;
        CommonErrorMessages commonErrorMessages;

        public static QuickQuoteTotalEquipCostFragment NewInstance()
        {
            // The Bundle stays empty; nothing in this class reads from Arguments.
            var quickQuoteTotalEquipCostFragment = new QuickQuoteTotalEquipCostFragment { Arguments = new Bundle() };
            return quickQuoteTotalEquipCostFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated outside the try, so a view is still returned if binding throws; a failure
            // part way leaves the later views unbound and ShowQuotes not run.
            view = inflater.Inflate(Resource.Layout.quickquote_total_equipmentcostfrag_layout, container, false);
            try
            {
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;
                quoteRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.quoteRecyclerView);
                tv_equipmentcostlabel = view.FindViewById<TextView>(Resource.Id.tv_equipmentcostlabel);
                tv_totalAmt = view.FindViewById<TextView>(Resource.Id.tv_totalAmt);
                createPDFBtn = view.FindViewById<TextView>(Resource.Id.createPDFBtn);
                // A RecyclerView lays out no rows without a layout manager, so this has to be set
                // before ShowQuotes sets the adapter.
                quoteRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
                createPDFBtn.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.DQ_SAVE_DOWNLOAD_PDF), Resources.GetString(Resource.String.COMMON_PDF));
                createPDFBtn.Click += CreatePDF_Click;
                ShowQuotes();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            UtilMethods.ResetTimer(Activity);
            return view;
        }

        /// <summary>
        /// The pager creates all three pages up front, so the results are bound again each time
        /// this page is shown. The hint can be set before the view exists.
        /// </summary>
        public override bool UserVisibleHint
        {
            get { return base.UserVisibleHint; }
            set
            {
                base.UserVisibleHint = value;
                if (value && view != null)
                {
                    try
                    {
                        UtilMethods.ResetTimer(Activity);
                        ShowQuotes();
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                }
            }
        }

        /// <summary>
        /// A repayment quote shows the repayment typed, a financed-value quote the total priced.
        /// </summary>
        void ShowQuotes()
        {
            // A new adapter is built on every call; a null Quotes list gives an empty list rather
            // than an exception.
            quoteRecyclerView.SetAdapter(new QuickQuoteRecyclerViewAdapter(QuickQuoteCalCulateFragment.Quotes ?? new List<LeasePaymentOptions>(), Activity));
            if (CommonClass.isRPCalculated)
            {
                tv_equipmentcostlabel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.show_repayment_amount), Resources.GetString(Resource.String.PaymentAmount));
                // A null TotalRepaymentAmount falls back to 0, so the formatter receives "0" and
                // the page shows a zero amount.
                tv_totalAmt.Text = UtilMethods.GetAmountWithCurrencySymbolandComma((QuickQuoteCalCulateFragment.TotalRepaymentAmount ?? 0).ToString());
            }
            else
            {
                tv_equipmentcostlabel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.equipment_total), Resources.GetString(Resource.String.Total));
                // Formats whatever txtTotalFinanceAmount holds at the moment of the call, which is
                // the last value the calculate page left there.
                tv_totalAmt.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(QuickQuoteCalCulateFragment.txtTotalFinanceAmount.ToString());
            }
        }

        /// <summary>
        /// async void: errors are logged here; APIResponse.CreatePDF shows the server's. IsSubmitPdf
        /// ignores taps while a PDF is being made.
        /// </summary>
        async void CreatePDF_Click(object sender, EventArgs e)
        {
            try
            {
                UtilMethods.ResetTimer(Activity);
                // Checked before the network test, so a tap while a request is running returns at
                // once without any dialog.
                if (CommonClass.IsSubmitPdf)
                {
                    return;
                }
                if (UtilMethods.IsNetworkAvailable(Activity))
                {
                    // Set before the await so that taps arriving while CreatePDF runs stop at the
                    // check above; it is cleared after the await or in the catch.
                    CommonClass.IsSubmitPdf = true;
                    // The repayment calculation keeps its pricing request id on the calculate page.
                    object quickQuoteId = CommonClass.isRPCalculated ? QuickQuoteCalCulateFragment.PricingRequestId : CommonClass.QuickQuoteId;
                    getConfigResponse();
                    hpProgressBar.ShowProgress(Activity, "", false);
                    // Convert.ToInt64 turns a null id into 0; a string id that does not parse
                    // throws, and the catch then clears the flag and the progress.
                    await APIResponse.CreatePDF(Activity, TAG, Resources.GetString(Resource.String.QQ_DownloadPDf), 0, 0, Convert.ToInt64(quickQuoteId), 0,
                        transactionDetail, sourceEntryPerson, Resources.GetString(Resource.String.QQ_DownloadPDf));
                    // Reached only when CreatePDF returns normally; on an exception the catch
                    // dismisses the progress and clears the flag instead.
                    hpProgressBar.DismissProgres();
                    CommonClass.IsSubmitPdf = false;
                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TOAST_MESSAGE_NETWORK_ERROR), Resources.GetString(Resource.String.COMMON_NETWORK_ERROR)), true);
                }
            }
            catch (Exception ex)
            {
                CommonClass.IsSubmitPdf = false;
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Takes the transaction header, partner id and source person from the stored config, as
        /// the calculate page does.
        /// </summary>
        void getConfigResponse()
        {
            // With no stored config, the fields keep what they held before, either from an earlier
            // tap or their initial empty objects.
            ConfigSettingsResponse configSettings = UtilMethods.GetConfigSettingsFromDevice();
            if (configSettings != null)
            {
                if (configSettings.TransactionDetail != null)
                {
                    transactionDetail = configSettings.TransactionDetail;
                }
                if (configSettings.ConfigurationDataset != null)
                {
                    if (configSettings.ConfigurationDataset.UserProfile != null)
                    {
                        // The partner id goes onto whichever object transactionDetail holds now:
                        // the config's header when it had one, otherwise the field's earlier
                        // object.
                        transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerId_forFAM(Activity, configSettings.ConfigurationDataset.UserProfile, "0000000000");
                    }
                    // Refreshed whenever the config has a dataset, even if that dataset has no
                    // user profile.
                    sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                }
            }
        }
    }
}
