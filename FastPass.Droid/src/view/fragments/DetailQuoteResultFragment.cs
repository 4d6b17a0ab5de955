/*
 * Builds the detail quote's result page from static state that other classes fill: the payment
 * options and the final display amount. It binds them when the view is created and binds them
 * again each time the pager makes the page visible. Saving checks the customer name and the
 * network, then calls getConfigResponse to refresh the request header fields. It then builds the
 * request from CommonClass_DetailQuote.DQ_ProductCategoryList and awaits DetailQuoteService. The
 * isSaving flag keeps a second tap from sending a second save while one is pending.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Last page of the detail quote: the total priced and the payment options the products page
    /// kept in DetailQuoteAddproductFragment.DQ_LeasePaymentOption, and saving the quote under a
    /// customer name.
    /// </summary>
    public class DetailQuoteResultFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Null until OnCreateView runs; UserVisibleHint checks it before binding.
        /// </summary>
        View view;
        RecyclerView quoteRecyclerView;
        TextView tv_equipmentcostlabel, tv_totalAmt, tv_Save;
        EditText et_CustomerName, et_Description;
        /// <summary>
        /// True from the start of a save request until its response or exception; a tap in between
        /// does nothing.
        /// </summary>
        bool isSaving;
        /// <summary>
        /// Both defaults stay in use if the stored config is null or lacks the matching part;
        /// getConfigResponse replaces them otherwise.
        /// </summary>
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        /// <summary>
        /// Null until the first save, then rebuilt by getConfigResponse on every save.
        /// </summary>
        PricingRequest_DQ pricingRequest;
        APIResponse APIResponse = new APIResponse();
        DetailQuoteService detailQuoteService = new DetailQuoteService();
        HPProgressBar hpProgressBar;
        CommonErrorMessages commonErrorMessages;

        public static DetailQuoteResultFragment NewInstance()
        {
            // The arguments bundle stays empty, because the page reads everything it shows from
            // static fields.
            var detailQuoteResultFragment = new DetailQuoteResultFragment { Arguments = new Bundle() };
            return detailQuoteResultFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated outside the try, so the layout is still returned if finding or binding a
            // view throws.
            view = inflater.Inflate(Resource.Layout.detailquoteresult_fragment_layout, container, false);
            try
            {
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;
                quoteRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.quoteRecyclerView);
                tv_equipmentcostlabel = view.FindViewById<TextView>(Resource.Id.tv_equipmentcostlabel);
                tv_totalAmt = view.FindViewById<TextView>(Resource.Id.tv_totalAmt);
                et_CustomerName = view.FindViewById<EditText>(Resource.Id.et_CustomerName);
                et_Description = view.FindViewById<EditText>(Resource.Id.et_Description);
                tv_Save = view.FindViewById<TextView>(Resource.Id.tv_Save);
                quoteRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
                tv_equipmentcostlabel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.QUOTE_TOTAL), Resources.GetString(Resource.String.Total));
                tv_Save.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Btn_DQ_SaveQuote), Resources.GetString(Resource.String.SaveQuote));
                // Each OnCreateView inflates a fresh view, so the handler is attached once per
                // button instance.
                tv_Save.Click += Save_Click;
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
                        // Rebinding picks up payment options or a total the products page changed
                        // after this page was created.
                        ShowQuotes();
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                }
            }
        }

        void ShowQuotes()
        {
            // A null option list is replaced by an empty one, so the page shows no rows instead of
            // throwing.
            quoteRecyclerView.SetAdapter(new DetailQuoteItemAdapter(DetailQuoteAddproductFragment.DQ_LeasePaymentOption ?? new List<LeasePaymentOption_DQ>(), Activity));
            tv_totalAmt.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass_DetailQuote.DQ_FinalDisplayAmount.ToString());
        }

        /// <summary>
        /// async void: exceptions are caught and logged here, failures shown. The quote is priced again with
        /// SavePricingRequest set, which stores it under the customer name for the saved quotes
        /// list; an empty description becomes the detail quote text, as in the pricing call.
        /// </summary>
        async void Save_Click(object sender, EventArgs e)
        {
            string errorMessage = "";
            try
            {
                UtilMethods.ResetTimer(Activity);
                // Returns before errorMessage is set, so an ignored tap shows no dialog.
                if (isSaving)
                {
                    return;
                }
                // A name of only spaces counts as missing; focus goes to the field so it can be
                // typed at once.
                if (string.IsNullOrWhiteSpace(et_CustomerName.Text))
                {
                    et_CustomerName.RequestFocus();
                    errorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customernamevalidation), Resources.GetString(Resource.String.errorCustomerName));
                }
                else if (!UtilMethods.IsNetworkAvailable(Activity))
                {
                    errorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TOAST_MESSAGE_NETWORK_ERROR), Resources.GetString(Resource.String.COMMON_NETWORK_ERROR));
                }
                else
                {
                    isSaving = true;
                    hpProgressBar.ShowProgress(Activity, "", false);
                    // Must run before the request is built, since it fills transactionDetail,
                    // sourceEntryPerson and pricingRequest, which the next call reads.
                    getConfigResponse();
                    string description = string.IsNullOrWhiteSpace(et_Description.Text) ? GetString(Resource.String.DetailQuote) : et_Description.Text.Trim();
                    // The customer name is trimmed, so "  Acme " is saved as "Acme".
                    DetailQuotePricingRequest request = APIResponse.GetDetailedPricing(CommonClass_DetailQuote.DQ_ProductCategoryList, transactionDetail, sourceEntryPerson, pricingRequest, true, et_CustomerName.Text.Trim(), description);
                    AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.API_GetDetailedPricing_SaveTrue), request, Activity);
                    CookieContainer cookie = UtilMethods.GetCookiesFromDevice(new Uri(SellaRen.getDetailQuotesUri));
                    DetailQuotePricingResponse response = await detailQuoteService.GetDetailQuotes(request, cookie);
                    // The progress bar and flag are cleared before the response is checked, so
                    // every outcome below leaves the button usable again.
                    hpProgressBar.DismissProgres();
                    isSaving = false;
                    // A null response gets the generic exception text, and an unsuccessful one
                    // gets the server's validation text; both reach the dialog at the end.
                    if (response == null)
                    {
                        errorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.FastPassExceptionHeader), Resources.GetString(Resource.String.ExceptionMessage));
                    }
                    else if (!response.TransactionResult.ResultSuccess)
                    {
                        errorMessage = UtilMethods.GetValidationText_ErrorMessages(Activity, response.TransactionResult);
                    }
                    else
                    {
                        // Set only on success.
                        CommonClass_DetailQuote.IsQuoteSaved = true;
                        commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.DETAILQUOTE_QUOTESSAVED), Resources.GetString(Resource.String.SavedYourQuoteSuccessfully)), true);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception after the checks leaves errorMessage empty, so it is only logged
                // and no dialog appears.
                isSaving = false;
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            // One dialog reports any of the failures: missing name, no network, null response or
            // server error.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage, true);
            }
        }

        /// <summary>
        /// Fills the request header and the pricing request's country and currency from the stored
        /// config, as the products page does before pricing.
        /// </summary>
        void getConfigResponse()
        {
            // A new request on each call keeps an earlier save's country or currency from carrying
            // over.
            pricingRequest = new PricingRequest_DQ();
            ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
            // With no stored config, transactionDetail and sourceEntryPerson keep their earlier
            // values: the defaults, or those from a previous save.
            if (configSettingsResponse != null)
            {
                if (configSettingsResponse.TransactionDetail != null)
                {
                    transactionDetail = configSettingsResponse.TransactionDetail;
                }
                if (configSettingsResponse.ConfigurationDataset != null)
                {
                    if (configSettingsResponse.ConfigurationDataset.UserProfile != null)
                    {
                        pricingRequest.CountryCode = configSettingsResponse.ConfigurationDataset.UserProfile.UserCountryCode;
                        // The partner id is set only when the config has a user profile.
                        transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerId_forFAM(Activity, configSettingsResponse.ConfigurationDataset.UserProfile, "4767774861");
                    }
                    if (configSettingsResponse.ConfigurationDataset.Pricing != null)
                    {
                        // Currency depends on the country just read. If the profile was missing or
                        // its country code is empty, CountryCode is null or "" and the currency
                        // becomes "" even when Pricing has a code.
                        pricingRequest.CurrencyCode = !string.IsNullOrEmpty(pricingRequest.CountryCode) ? configSettingsResponse.ConfigurationDataset.Pricing.UserCurrencyCode : "";
                    }
                }
                // Refreshed only when the config exists, so it matches the header taken from the
                // same config.
                sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
            }
        }
    }
}
