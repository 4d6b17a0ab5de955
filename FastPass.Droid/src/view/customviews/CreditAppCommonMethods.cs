/*
 * Supports the credit application screens by sending service requests and by driving their
 * dialogs, spinners and address fields. The request methods reset a timer and read device cookies
 * for their endpoint. All but the overview submit also build the request from the config settings
 * saved on the device and log it before awaiting CreditApplicationService. Instance fields keep
 * the last response, transaction detail and country code between calls. Static CreditAppCommon
 * fields carry partner, state and customer data across screens. The FAM and REP checks index
 * partnerDetails[0], so partnerDetails must be filled first, as Filldropdown_FamList does;
 * otherwise a caught exception yields the default result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using FastPass.Droid;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using FastPass.Droid.androidutils;
using static Android.Views.View;
using ALRITRO.Droid.Utility;
using FastPass.Droid.view.fragments;
using Android.Support.V4.App;
using FastPass.Droid.view.activities;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// Most methods overwrite the instance fields below instead of using locals. The same instance
    /// therefore carries the last response, transaction detail and country code from one call into
    /// the next.
    /// </summary>
    public class CreditAppCommonMethods
    {
        /// <summary>
        /// Static, so every new instance sets it again; all instances share the value. The dialog
        /// click handlers use it as the tag for logged events.
        /// </summary>
        public static string TAG;
        /// <summary>
        /// Overwritten by each overview submit, including the fresh empty object returned after a
        /// failure.
        /// </summary>
        private CustomerOverviewSubmitResponse customerOverviewSubmitResponse = new CustomerOverviewSubmitResponse();
        private CustomerOverviewSubmitRequest customerOverviewSubmitRequest = new CustomerOverviewSubmitRequest();
        private CreateCreditRequestPPResponseDetail creditRequestDetail = new CreateCreditRequestPPResponseDetail();
        /// <summary>
        /// Holds the last address check result. It stays a non-null empty object after an exception
        /// in Returnresponse_InstallationValidation.
        /// </summary>
        private AddressValidationResponse addressValidationResponse = new AddressValidationResponse();
        /// <summary>
        /// Starts as an empty response. If the first Returnresponse_StateList call fails, that
        /// empty object is what gets returned.
        /// </summary>
        private GetStateListResponse getStateListResponse = new GetStateListResponse();
        private ConfigSettingsResponse configSettingsResponse = new ConfigSettingsResponse();
        private CommonErrorMessages commonErrorMessages = new CommonErrorMessages();
        private HPProgressBar hpProgressBar;
        /// <summary>
        /// Replaced by the config's TransactionDetail whenever config settings are found. When they
        /// are missing, the value left by an earlier call is sent again.
        /// </summary>
        TransactionDetail transactionDetail = new TransactionDetail();
        private PartnerResponse partnerResponse = new PartnerResponse();
        private CustomerSearchResponse customerSearchResponse = new CustomerSearchResponse();
        /// <summary>
        /// Set only when the user profile is present; otherwise the code from an earlier call goes
        /// into the next request.
        /// </summary>
        private string strCountryCode = string.Empty;

        /// <summary>
        /// Used by the overview submit, address check and state list calls. The partner and
        /// customer searches create their own local service instead.
        /// </summary>
        private CreditApplicationService customerService = new CreditApplicationService();

        public CreditAppCommonMethods()
        {
            // Read through Application.Context, so no Activity is needed to build an instance.
            TAG = Application.Context.Resources.GetString(Resource.String.FragCustomerOverview_Name);
        }

        /// <summary>
        /// On any failure this returns a new empty response object. The progress
        /// bar is dismissed only on the failure path; on success the caller dismisses it.
        /// </summary>
        public async Task<CustomerOverviewSubmitResponse> SubmitCreditPP_CustomerOverview(HPProgressBar hpProgressBar, Context context, CustomerOverviewSubmitRequest payload)
        {
            try
            {
                // Exceptions from Returnresponse, which has no catch of its own, land in the catch
                // below.
                customerOverviewSubmitResponse = await Returnresponse(payload);
                return customerOverviewSubmitResponse;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                // Dismissed here only because a failing submit gives the caller no response to act
                // on.
                hpProgressBar.DismissProgres();
                customerOverviewSubmitResponse = new CustomerOverviewSubmitResponse();
                return customerOverviewSubmitResponse;
            }
        }
        /// <summary>
        /// Has no try/catch, so a bad URL, cookie or service error reaches the caller.
        /// SubmitCreditPP_CustomerOverview is the wrapper that catches them. It uses the
        /// application context because this overload takes none. Unlike the other request builders
        /// it sends the payload as given, with no config lookup and no logging.
        /// </summary>
        public async Task<CustomerOverviewSubmitResponse> Returnresponse(CustomerOverviewSubmitRequest payload)
        {
            UtilMethods.ResetTimer(Android.App.Application.Context);
            Uri uri = new Uri(SellaRen.customeroverviewSubmitUrl);
            CookieContainer cookies = UtilMethods.GetCookiesFromDevice(uri);
            customerOverviewSubmitResponse = await customerService.CustomerOverview_Submit(payload, cookies);
            return customerOverviewSubmitResponse;
        }
        /// <summary>
        /// Returns a message text for the address check. An exception gives an empty string. A null
        /// service response gives the null-response resource text.
        /// </summary>
        public async Task<string> CheckAPI_InstallationAddressValidation(Context context, string strCity, string strStateCode, string strZipcode)
        {
            string strValidationMsg = string.Empty;
            try
            {
                addressValidationResponse = await Returnresponse_InstallationValidation(context, strCity, strStateCode, strZipcode);
                // The helper never returns null after its own exception, so this null branch
                // covers the service itself returning null.
                if (addressValidationResponse != null)
                {
                    // The message is derived from the TransactionResult through UtilMethods. This
                    // method only chooses between that text and the null-response text.
                    strValidationMsg = UtilMethods.GetValidationText_ErrorMessages(context, addressValidationResponse.TransactionResult);
                }
                else
                {
                    strValidationMsg = context.Resources.GetString(Resource.String.Service_Error_NullResponse);
                }
                return strValidationMsg;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                return strValidationMsg;
            }
        }
        /// <summary>
        /// On an exception this returns a new empty AddressValidationResponse.
        /// </summary>
        public async Task<AddressValidationResponse> Returnresponse_InstallationValidation(Context context, string strCity, string strStateCode, string strZipcode)
        {
            try
            {
                // Each request restarts the timer, so an address check counts as user activity.
                UtilMethods.ResetTimer(context);
                Uri uri = new Uri(SellaRen.addressValidationUrl);
                CookieContainer cookies = UtilMethods.GetCookiesFromDevice(uri);
                configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null)
                {
                    transactionDetail = configSettingsResponse.TransactionDetail;
                    // Both ConfigurationDataset and UserProfile are checked. Without them, the
                    // country code and supplier id come from whatever earlier calls left.
                    if (configSettingsResponse.ConfigurationDataset != null && configSettingsResponse.ConfigurationDataset.UserProfile != null)
                    {
                        UserProfile userProfile = configSettingsResponse.ConfigurationDataset.UserProfile;
                        strCountryCode = userProfile.UserCountryCode;
                        // The supplier id is written onto the config's TransactionDetail object
                        // held in transactionDetail.
                        transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerSupplierId(context, userProfile);
                    }
                }
                // City, state and zip come from the caller. The country always comes from the user
                // profile, or from an earlier call's value.
                AddressValidationRequest request = new AddressValidationRequest()
                {
                    TransactionDetail = transactionDetail,
                    SourceEntryPersonDetail = UtilMethods.GetSourceEntryPerson(),
                    CheckCustomerAddressRequestDetail = new CheckCustomerAddressRequestDetail()
                    {
                        CountryCode = strCountryCode,
                        City = strCity,
                        State = strStateCode,
                        ZipCode = strZipcode
                    }
                };
                // The payload is logged before the await, so it is recorded even when the service
                // call then throws.
                AppLoggerDroid.ServicePayload(context.Resources.GetString(Resource.String.LogMsg_InsAddVali), request, context);
                addressValidationResponse = await customerService.InstallationAddressValidation(request, cookies);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                // An empty object instead of null, so CheckAPI_InstallationAddressValidation reads
                // its TransactionResult and does not take the null branch.
                addressValidationResponse = new AddressValidationResponse();
            }
            return addressValidationResponse;
        }

        /// <summary>
        /// Same request setup as the address check. If the call fails, the state list from the previous
        /// call is returned, so an old list can be shown after a failure.
        /// </summary>
        public async Task<GetStateListResponse> Returnresponse_StateList(Context context)
        {
            try
            {
                UtilMethods.ResetTimer(context);
                configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null)
                {
                    // Same config handling as the address check. The supplier id ends up on the
                    // transaction detail sent with the state list request.
                    transactionDetail = configSettingsResponse.TransactionDetail;
                    if (configSettingsResponse.ConfigurationDataset != null && configSettingsResponse.ConfigurationDataset.UserProfile != null)
                    {
                        UserProfile userProfile = configSettingsResponse.ConfigurationDataset.UserProfile;
                        strCountryCode = userProfile.UserCountryCode;
                        transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerSupplierId(context, userProfile);
                    }
                }
                GetStateListRequest request = new GetStateListRequest()
                {
                    TransactionDetail = transactionDetail,
                    SourceEntryPerson = UtilMethods.GetSourceEntryPerson(),
                    CountryCode = strCountryCode
                };
                // Here the payload is logged before the cookies are read, while the address check
                // reads them first. The request content is the same either way.
                AppLoggerDroid.ServicePayload(context.Resources.GetString(Resource.String.LogMsg_StateList), request, context);
                Uri uri = new Uri(SellaRen.stateListUrl);
                CookieContainer cookies = UtilMethods.GetCookiesFromDevice(uri);
                getStateListResponse = await customerService.GetSateList(request, cookies);
            }
            catch (Exception ex)
            {
                // getStateListResponse is not reset here. That is why the summary says an old list
                // can come back.
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
            return getStateListResponse;
        }

        /// <summary>
        /// Shows one of four layouts based on the user's country code. The first resource list
        /// whose text contains the code wins, and codes found in no list get the postal code
        /// layout.
        /// </summary>
        public void ShowHide_AddressFields_AsPerCountry(Context cntx, LinearLayout lyPostalCode, LinearLayout lyState, LinearLayout lyZipCode)
        {
            try
            {
                string CurrentCountryCode = string.Empty;
                configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                // Only configSettingsResponse and UserProfile are checked. An exception here is
                // caught below and leaves the field visibility unchanged.
                if (configSettingsResponse != null && configSettingsResponse.ConfigurationDataset.UserProfile != null)
                {
                    CurrentCountryCode = configSettingsResponse.ConfigurationDataset.UserProfile.UserCountryCode;
                }
                // Each list is one resource string tested with a case-insensitive contains, so a
                // code in several lists gets the first matching layout in this order.
                if (cntx.Resources.GetString(Resource.String.Strcounties_Customer_Country_ShowStateZipcode).CaseInsensitiveContains(CurrentCountryCode))
                {
                    fnShow_StateZipcode(lyPostalCode, lyState, lyZipCode);
                }
                else if (cntx.Resources.GetString(Resource.String.Strcounties_Customer_Country_ShowPostalcode).CaseInsensitiveContains(CurrentCountryCode))
                {
                    fnShow_Postalcode(lyPostalCode, lyState, lyZipCode);
                }
                else if (cntx.Resources.GetString(Resource.String.Strcounties_Customer_Country_ShowCity).CaseInsensitiveContains(CurrentCountryCode))
                {
                    fnShow_City(lyPostalCode, lyState, lyZipCode);
                }
                else if (cntx.Resources.GetString(Resource.String.Strcounties_Customer_Country_ShowPostalcodestate).CaseInsensitiveContains(CurrentCountryCode))
                {
                    fnShow_PostalcodeState(lyPostalCode, lyState, lyZipCode);
                }
                else
                {
                    // The default matches the postal-code-only layout.
                    fnShow_Postalcode(lyPostalCode, lyState, lyZipCode);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(cntx, ex);
            }
        }

        /// <summary>
        /// Each layout helper sets all three views, so calling one fully replaces what an earlier
        /// call showed.
        /// </summary>
        public void fnShow_StateZipcode(LinearLayout lyPostalCode, LinearLayout lyState, LinearLayout lyZipCode)
        {
            lyPostalCode.Visibility = ViewStates.Gone;
            lyState.Visibility = ViewStates.Visible;
            lyZipCode.Visibility = ViewStates.Visible;
        }
        public void fnShow_Postalcode(LinearLayout lyPostalCode, LinearLayout lyState, LinearLayout lyZipCode)
        {
            lyPostalCode.Visibility = ViewStates.Visible;
            lyState.Visibility = ViewStates.Gone;
            lyZipCode.Visibility = ViewStates.Gone;
        }
        /// <summary>
        /// Hides all three layouts, leaving only fields outside them visible.
        /// </summary>
        public void fnShow_City(LinearLayout lyPostalCode, LinearLayout lyState, LinearLayout lyZipCode)
        {
            lyPostalCode.Visibility = ViewStates.Gone;
            lyState.Visibility = ViewStates.Gone;
            lyZipCode.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows postal code and state together and hides zip code.
        /// </summary>
        public void fnShow_PostalcodeState(LinearLayout lyPostalCode, LinearLayout lyState, LinearLayout lyZipCode)
        {
            lyPostalCode.Visibility = ViewStates.Visible;
            lyState.Visibility = ViewStates.Visible;
            lyZipCode.Visibility = ViewStates.Gone;
        }
        /// <summary>
        /// Builds a modal dialog: back presses and outside touches do not close it, so the OK
        /// button is the only way out. The second line depends on the arguments. With an id and
        /// ShowApplicationID, it shows the reference label and the id. Without ShowApplicationID,
        /// with or without an id, it shows the continue text. With no id and ShowApplicationID
        /// true, the layout's own text stays.
        /// </summary>
        public void ShowAlertDialog(Context context, string strDescription, string ApplicationId = "", Boolean ShowApplicationID = false,bool IsContactus = false)
        {
            try
            {
                LayoutInflater reject = LayoutInflater.From(context);
                // Inflated with a null root because the dialog sets the view itself below.
                View rejectView = reject.Inflate(Resource.Layout.AlertDialog_Layout, null);
                AlertDialog.Builder alert = new AlertDialog.Builder(context);
                AlertDialog builder = alert.Create();
                builder.SetView(rejectView);
                builder.SetCanceledOnTouchOutside(false);
                builder.SetCancelable(false);
                TextView tvHeading = rejectView.FindViewById<TextView>(Resource.Id.tv_Head);
                TextView tv_CreditAppId = rejectView.FindViewById<TextView>(Resource.Id.tv_CreditAppId);
                tvHeading.Text = UtilMethods.GetLocalizationString("CREDIT.AS", strDescription);
                // ShowApplicationID only matters when an id is present. With an empty id, passing
                // true skips the second line entirely.
                if (!string.IsNullOrEmpty(ApplicationId))
                {
                    if (ShowApplicationID)
                    {
                        tv_CreditAppId.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.AlertDialog_Yourref), context.Resources.GetString(Resource.String.CreditAppId)) + " " + ApplicationId;
                    }
                    else
                    {
                        tv_CreditAppId.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.btn_Coninue),context.Resources.GetString(Resource.String.tv_Overview_Name));
                    }
                }
                else if(ShowApplicationID != true)
                {
                    tv_CreditAppId.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.btn_Coninue), context.Resources.GetString(Resource.String.tv_Overview_Name));
                }
                // Contact-us mode applies last, so it overrides both the id line and the localized
                // heading with the raw description.
                if(IsContactus)
                {
                    tv_CreditAppId.Visibility = ViewStates.Gone;
                    tvHeading.Text = strDescription;
                }
                TextView btnOk = rejectView.FindViewById<TextView>(Resource.Id.btn_ok);
                btnOk.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.Ok), context.Resources.GetString(Resource.String.OK));
                // OK always returns to the dashboard, whichever branch set the text above.
                btnOk.Click += delegate
                {
                    AppLoggerDroid.GetEvent(context, TAG, context.Resources.GetString(Resource.String.Event_SubmitCreditPP_OkClick));
                    builder.Dismiss();
                    builder.Dispose();
                    // The cast assumes the dialog was opened from MainActivity, because the
                    // dashboard is loaded through its LoadFragment.
                    MainActivity mainActivity = (MainActivity)context;
                    mainActivity.LoadFragment(Resource.Id.Nav_Dashboard);
                    // Menu item 0 is checked by hand so the bottom bar matches the dashboard
                    // just loaded.
                    mainActivity.bottom_navigation.Menu.GetItem(0).SetChecked(true);
                };
                builder.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }
        /// <summary>
        /// Returns an info message, or an empty string when the amount fails or the check throws.
        /// It also colours the field. Config limits default to 0. Example with min 100, device max
        /// 5000 and local max 20000: 50 shows an error dialog and returns empty, 3000 returns
        /// Strall_back, 8000 returns LocalDealAboveCeil, and 25000 returns LocalDealAboveMax.
        /// </summary>
        public string ValidateFinanceAmount(Context context, EditText toatlFinanceAmount)
        {
            string strValidationMessage = string.Empty;
            try
            {
                commonErrorMessages = CommonErrorMessages.Instance;

                // Convert.ToDecimal uses the current culture and throws on text that is not a
                // number. The catch then returns the still-empty message.
                decimal totalFinanceAmountValue = (!string.IsNullOrEmpty(toatlFinanceAmount.Text)) ? Convert.ToDecimal(toatlFinanceAmount.Text) : 0.0M;
                decimal deviceMaxAmount = 0.0M, minLocalDealSize = 0.0M, maxLocalDealSize = 0.0M;

                bool IsValidationSuccess = !string.IsNullOrEmpty(toatlFinanceAmount.Text) ? true : false;
                if (IsValidationSuccess)
                {
                    configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                    // Only the presence of Pricing is checked. A missing Pricing leaves all three
                    // limits at 0.
                    if (configSettingsResponse != null && configSettingsResponse.ConfigurationDataset.Pricing != null)
                    {
                        deviceMaxAmount = configSettingsResponse.ConfigurationDataset.Pricing.DeviceMaxAmount.HasValue
                            ? Convert.ToDecimal(configSettingsResponse.ConfigurationDataset.Pricing.DeviceMaxAmount) : 0.0M;
                        minLocalDealSize = !string.IsNullOrEmpty(configSettingsResponse.ConfigurationDataset.Pricing.MinLocalDealSize)
                           ? Convert.ToDecimal(configSettingsResponse.ConfigurationDataset.Pricing.MinLocalDealSize) : 0.0M;
                        maxLocalDealSize = !string.IsNullOrEmpty(configSettingsResponse.ConfigurationDataset.Pricing.MaxLocalDealSize)
                           ? Convert.ToDecimal(configSettingsResponse.ConfigurationDataset.Pricing.MaxLocalDealSize) : 0.0M;
                    }
                    // Amounts below the minimum are the only case that opens a dialog. The
                    // returned message stays empty, just as it does for a blank field.
                    if (totalFinanceAmountValue < minLocalDealSize)
                    {
                        commonErrorMessages.ShowErrorAlertDialog(context, context.Resources.GetString(Resource.String.LocalDealLessThanFinanciallyRestrictedValue), false);
                        IsValidationSuccess = false;
                        toatlFinanceAmount.SetBackgroundResource(Resource.Drawable.rounded_edge_Error);
                        toatlFinanceAmount.Focusable = true;
                    }
                    else if (totalFinanceAmountValue > deviceMaxAmount && totalFinanceAmountValue <= maxLocalDealSize)
                    {
                        strValidationMessage = context.GetString(Resource.String.LocalDealAboveCeil);
                        toatlFinanceAmount.SetBackgroundResource(Resource.Drawable.rounded_edge_InfoColor);
                    }
                    else if (totalFinanceAmountValue > maxLocalDealSize)
                    {
                        strValidationMessage = context.GetString(Resource.String.LocalDealAboveMax);
                        toatlFinanceAmount.SetBackgroundResource(Resource.Drawable.rounded_edge_InfoColor);
                    }
                    else
                    {
                        strValidationMessage = context.Resources.GetString(Resource.String.Strall_back);
                    }
                }
                else
                {
                    // A blank field gets the error background but no dialog and no message.
                    toatlFinanceAmount.SetBackgroundResource(Resource.Drawable.rounded_edge_Error);
                }
                return strValidationMessage;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                return strValidationMessage;
            }
        }
        /// <summary>
        /// Chains two dialogs. The error dialog shows the message, and its OK button opens
        /// ShowAlertDialog with the description and ShowApplicationID set, so a non-empty id
        /// appears as a reference there. SetCancelable is not called, so a back press can close
        /// this first dialog without the second one ever appearing.
        /// </summary>
        public void ShowErrorAlertDialog_SubmitCreditPP(Context context, string message, string DescriptionMessage, string ApplicationID)
        {
            try
            {
                LayoutInflater reject = LayoutInflater.From(context);
                View rejectView = reject.Inflate(Resource.Layout.ErrorAlertDialog_Layout, null);
                AlertDialog.Builder alert = new AlertDialog.Builder(context);
                AlertDialog builder = alert.Create();
                builder.SetView(rejectView);
                builder.SetCanceledOnTouchOutside(false);
                TextView tv_Head = rejectView.FindViewById<TextView>(Resource.Id.tv_Head);
                tv_Head.Text = message;
                TextView btnOk = rejectView.FindViewById<TextView>(Resource.Id.btn_ok);
                btnOk.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.OK), context.Resources.GetString(Resource.String.btn_ok));
                btnOk.Click += delegate
                {
                    AppLoggerDroid.GetEvent(context, TAG, context.Resources.GetString(Resource.String.btn_ok));
                    builder.Dismiss();
                    // builder is dismissed but not disposed here, unlike in the OK handler of
                    // ShowAlertDialog.
                    ShowAlertDialog(context, DescriptionMessage, ApplicationID, true);
                };
                builder.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }
        /// <summary>
        /// Accepts either a state code or a state name and returns the code. Example: a code found
        /// in the list is returned unchanged, while a name is looked up to its code. Both
        /// comparisons are exact and case-sensitive. A missing or empty list gives an empty string.
        /// </summary>
        public String GetStateCode(Android.Content.Context context, String stateName, GetStateListResponse getStateListResponse)
        {
            String strStateCode = string.Empty;
            bool resultant = false;
            try
            {
                if (getStateListResponse != null && getStateListResponse.StateList != null && getStateListResponse.StateList.Count > 0)
                {
                    // Checking codes first means input that is already a code never goes through
                    // the name lookup.
                    resultant = getStateListResponse.StateList.Any(cus => cus.StateCode == stateName);
                    if (!resultant)
                    {
                        // With no matching name the result is null, not empty. With two entries
                        // sharing the name, SingleOrDefault throws and the catch returns an empty
                        // string.
                        strStateCode = getStateListResponse.StateList.Where(x => x.StateName == stateName).SingleOrDefault()?.StateCode;
                    }
                    else
                    {
                        strStateCode = stateName;
                    }
                }
                return strStateCode;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                return strStateCode;
            }
        }

        /// <summary>
        /// async void, so callers cannot await it or see when the spinner is filled. All errors are
        /// caught and logged here. The partner details are fetched once and kept in the static
        /// CreditAppCommon.partnerDetails for later calls and for GetFamId.
        /// </summary>
        public async void Filldropdown_FamList(Activity context, Spinner spin_Fam)
        {
            try
            {
                hpProgressBar = new HPProgressBar(context);
                partnerResponse = new PartnerResponse();
                List<PartnerFAM> partnerFamList = new List<PartnerFAM>();
                if (CreditAppCommon.partnerDetails == null)
                {
                    // The progress bar appears only when a fetch is needed, but it is dismissed on
                    // every path below.
                    hpProgressBar.ShowProgress(context, "", false);
                    // Empty search text with isPartnerName true makes the partner search use the
                    // user's own supplier name.
                    partnerResponse = await Returnresponse(context, "", true);
                    // The partner lookup returns null on its own failure. The resulting exception
                    // here goes to the catch, which dismisses the progress bar.
                    if (partnerResponse.GetPartnerDetailsByPartnerNameDetail.PartnerDetails != null)
                    {
                        CreditAppCommon.partnerDetails = partnerResponse.GetPartnerDetailsByPartnerNameDetail.PartnerDetails;
                    }
                }
                // If partnerDetails is still null, indexing throws and the catch handles it. The
                // spinner is then left as it was.
                if (CreditAppCommon.partnerDetails[0] != null && CreditAppCommon.partnerDetails[0].PartnerFAM != null && CreditAppCommon.partnerDetails[0].PartnerFAM.Count > 0)
                {
                    partnerFamList = CreditAppCommon.partnerDetails[0].PartnerFAM;
                    // Picks the FAM whose primary flag equals the Strtrue resource text. More than
                    // one primary makes SingleOrDefault throw, and the spinner is not filled.
                    var selectFamName = partnerFamList.Where(x => x.FAMPrimaryInd == context.Resources.GetString(Resource.String.Strtrue)).SingleOrDefault()?.FAMName;
                    var resultArrayList = partnerFamList.Select(o => o.FAMName).ToList();

                    // This ArrayAdapter is built only to look up the primary name's position. The
                    // spinner shows HPSpinnerAdapter, which is built from the same list in the
                    // same order, so the positions match.
                    ArrayAdapter<string> adapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleSpinnerItem, resultArrayList);
                    HPSpinnerAdapter spinnerAdapter = new HPSpinnerAdapter(context, resultArrayList.ToArray());
                    spin_Fam.Adapter = spinnerAdapter;
                    spin_Fam.SetSelection(adapter.GetPosition(selectFamName));
                }
                hpProgressBar.DismissProgres();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                hpProgressBar.DismissProgres();
            }
        }

        /// <summary>
        /// Maps a FAM name to its id as a string, with "0" meaning not found. The match is a
        /// case-insensitive contains, not equality. A name that is part of several FAM names makes
        /// SingleOrDefault throw, and the caught exception also returns "0". It relies on
        /// partnerDetails already filled by Filldropdown_FamList.
        /// </summary>
        public String GetFamId(Context context, String FamName)
        {
            long? strFamID = 0;
            string strID = "0";
            try
            {
                List<PartnerFAM> partnerFamList = new List<PartnerFAM>();
                if (CreditAppCommon.partnerDetails[0] != null && CreditAppCommon.partnerDetails[0].PartnerFAM != null && CreditAppCommon.partnerDetails[0].PartnerFAM.Count > 0)
                {
                    partnerFamList = CreditAppCommon.partnerDetails[0].PartnerFAM;
                    strFamID = partnerFamList.Where(x => x.FAMName.CaseInsensitiveContains(FamName)).SingleOrDefault()?.FAMID;
                    // A FAMID of null, or no matching FAM, both come out as "0".
                    if (strFamID == null)
                    {
                        strID = "0";
                    }
                    else
                    {
                        strID = strFamID.ToString();
                    }
                }
                return strID;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                return strID;
            }
        }
        /// <summary>
        /// Partner lookup. When searchText is empty and isPartnerName is set, it searches for the
        /// logged-in user's own supplier name. On any exception it returns null, unlike the other
        /// lookups here, which return a response object.
        /// </summary>
        public async Task<PartnerResponse> Returnresponse(Context context, String searchText,bool isPartnerName)
        {
            try
            {
                UtilMethods.ResetTimer(context);
                string strPartnerName = string.Empty;
                string strGeoCode = string.Empty;
                // This local service shadows the customerService field.
                CreditApplicationService customerService = new CreditApplicationService();
                Uri uri = new Uri(SellaRen.PartnerSearchUri);
                CookieContainer cookies = UtilMethods.GetCookiesFromDevice(uri);
                configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null)
                {
                    transactionDetail = configSettingsResponse.TransactionDetail;
                    if (configSettingsResponse.ConfigurationDataset != null && configSettingsResponse.ConfigurationDataset.UserProfile != null)
                    {
                        UserProfile userProfile = configSettingsResponse.ConfigurationDataset.UserProfile;
                        strCountryCode = userProfile.UserCountryCode;
                        strGeoCode = userProfile.GeoCode;
                        strPartnerName = userProfile.PhxSupplierName;
                    }
                }
                // An explicit search text always wins. The supplier name is used only when the
                // text is empty and isPartnerName is true.
                if (string.IsNullOrEmpty(searchText) && isPartnerName)
                {
                    searchText = strPartnerName;
                }
                PartnerSearchRequest request = new PartnerSearchRequest()
                {
                    TransactionDetail = transactionDetail,
                    GetPartnerDetailsByPartnerNameRequestDetail = new GetPartnerDetailsByPartnerNameRequestDetail()
                    {
                        SourceEntryPerson = UtilMethods.GetSourceEntryPerson(),
                        GeoCode = strGeoCode,
                        CountryCode = strCountryCode,
                        SearchType = context.Resources.GetString(Resource.String.PartyType),
                        SearchText = searchText,
                        AdvancedSearchFilter1 = "",
                        AdvancedSearchFilter2 ="",
                        AdvancedSearchParameter1 ="",
                        AdvancedSearchParameter="",
                        AdvancedSearchParameter2 =""
                    }
                };
                AppLoggerDroid.ServicePayload(context.Resources.GetString(Resource.String.LogMsg_PartnerSearch), request, context);
                partnerResponse = await customerService.GetPartners(request, cookies);
                return partnerResponse;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                return null;
            }

        }

        /// <summary>
        /// Acts on static views of other fragments. It hides the search result list, clears the
        /// shared pPAddress, and moves the credit app pager to page index 2. If those statics are
        /// not set yet, the exception is logged and nothing more happens.
        /// </summary>
        public void GetSelectedCustomer_RedirectToCustOverview()
        {
            try
            {
                CustomerSearchFragment.lv_SearchCust.Visibility = ViewStates.Gone;
                CreditAppCommon.pPAddress = new Address();
                CreditAppPagerFragment.pager.CurrentItem = 2;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
        }
        /// <summary>
        /// Shows a modal dialog with the selected customer. Change moves on to the next pager page,
        /// and back returns the search screen to searching state. The CustomerSearchFragment here
        /// is a new instance, used only to call Show_Layouts and HideKeyboard.
        /// </summary>
        public void ShowDialog_CustomerDetails(Context context)
        {
            try
            {
                var customerSearchFragment = new CustomerSearchFragment();
                LayoutInflater reject = LayoutInflater.From(context);
                View rejectView = reject.Inflate(Resource.Layout.Customer_Details_Layout, null);
                AlertDialog.Builder alert = new AlertDialog.Builder(context);
                AlertDialog builder = alert.Create();
                builder.SetView(rejectView);
                builder.SetCanceledOnTouchOutside(false);
                builder.SetCancelable(false);
                TextView tv_Head = rejectView.FindViewById<TextView>(Resource.Id.tv_Head);
                TextView lblCompanyName = rejectView.FindViewById<TextView>(Resource.Id.lblCompanyName);
                TextView tv_CustName = rejectView.FindViewById<TextView>(Resource.Id.tv_CustName);
                TextView lblCustUid = rejectView.FindViewById<TextView>(Resource.Id.lblCustUid);
                TextView tv_CustUid = rejectView.FindViewById<TextView>(Resource.Id.tv_CustUid);
                TextView lblAddress = rejectView.FindViewById<TextView>(Resource.Id.lblAddress);
                TextView tv_CustAddress = rejectView.FindViewById<TextView>(Resource.Id.tv_CustAddress);
                Button Change = rejectView.FindViewById<Button>(Resource.Id.btn_c);
                ImageView ivBack = rejectView.FindViewById<ImageView>(Resource.Id.img_back);

                tv_Head.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.CustomerDetails), context.Resources.GetString(Resource.String.CustomerDetails_Title));
                lblCompanyName.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.CompanyName), context.Resources.GetString(Resource.String.CompanyName_Title)) + " :";
                // lblAddress receives the customer UID text here. SetData_SelectedCustomer then
                // writes the tax id label into lblCustUid.
                lblAddress.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.Customer_Uid), context.Resources.GetString(Resource.String.CustomerSearch_UID)) + " :";
                Change.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.btn_Change), context.Resources.GetString(Resource.String.Change));
                string strTextViewFont = context.Resources.GetString(Resource.String.HP_Simplified_Regular);
                string strButtonFont = context.Resources.GetString(Resource.String.HP_Simplified_Bold);
                string strTextViewHeadFont = context.Resources.GetString(Resource.String.MetricHP_Regular);
                // Fonts are applied in three groups: bold for the button, the heading font for the
                // title, and regular for labels and values.
                Button[] buttonItem = { Change };
                CustomFontMethods.ApplyFonts_Button(strButtonFont, buttonItem);
                TextView[] textViewHeadItem = { tv_Head };
                CustomFontMethods.ApplyFonts_TextView(strTextViewHeadFont, textViewHeadItem);
                TextView[] textViewItems = { lblCompanyName, tv_CustName, lblCustUid, tv_CustUid, lblAddress, tv_CustAddress };
                CustomFontMethods.ApplyFonts_TextView(strTextViewFont, textViewItems);
                // The fields are filled before the dialog is shown, from the static search result.
                SetData_SelectedCustomer(tv_CustName, lblCustUid, tv_CustUid, tv_CustAddress);
                Change.Click += delegate
                {
                    AppLoggerDroid.GetEvent(context, TAG, context.Resources.GetString(Resource.String.ChangeCustomer_Click));
                    builder.Dismiss();
                    builder.Dispose();
                    customerSearchFragment.HideKeyboard();
                    GetSelectedCustomer_RedirectToCustOverview();
                };
                ivBack.Click += delegate
                {
                    builder.Dismiss();
                    builder.Dispose();
                    customerSearchFragment.Show_Layouts(context.Resources.GetString(Resource.String.SearchingCustomer));
                    customerSearchFragment.HideKeyboard();
                };
                // The fragment is switched to its display-customer state before the dialog is
                // shown. The back handler switches it back to searching.
                customerSearchFragment.Show_Layouts(context.Resources.GetString(Resource.String.DisplayCustomer));
                builder.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }
        /// <summary>
        /// Fills the dialog from the first customer in
        /// CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType. The tax id label comes
        /// from the first country tax id entry. An empty search result leaves the views unchanged.
        /// </summary>
        public void SetData_SelectedCustomer(TextView tv_CustName, TextView tv_lblCustUid, TextView tv_CustUid, TextView tv_CustAddress)
        {
            try
            {
                string strTaxIdLabel = string.Empty;
                // This local shadows the configSettingsResponse field, so the field is not
                // overwritten by this call.
                FastPass.Models.ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null && configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails != null && configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails.Count > 0)
                {
                    strTaxIdLabel = configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails[0].CountryTaxIDLabel;
                }
                if (CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType.Count > 0)
                {
                    var _customerData = CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType;
                    tv_CustName.Text = _customerData[0].CustomerName;
                    tv_lblCustUid.Text = strTaxIdLabel + " :";
                    tv_CustUid.Text = _customerData[0].UID;

                    // Every part is trimmed, and null or empty parts become "". Only the address
                    // lines, city and postal code are used in the text below, and the state comes
                    // from StateName.
                    Address address = new Address()
                    {
                        AddressLine1 = string.IsNullOrEmpty(_customerData[0].Address.AddressLine1) ? "" : _customerData[0].Address.AddressLine1.Trim(),
                        AddressLine2 = string.IsNullOrEmpty(_customerData[0].Address.AddressLine2) ? "" : _customerData[0].Address.AddressLine2.Trim(),
                        City = string.IsNullOrEmpty(_customerData[0].Address.City) ? "" : _customerData[0].Address.City.Trim(),
                        StateCode = string.IsNullOrEmpty(_customerData[0].Address.StateISO2Code) ? "" : _customerData[0].Address.StateISO2Code.Trim(),
                        PostalCode = string.IsNullOrEmpty(_customerData[0].Address.PostalCode) ? "" : _customerData[0].Address.PostalCode.Trim(),
                        CountryCodeIso2 = string.IsNullOrEmpty(_customerData[0].Address.CountryCodeIso2) ? "" : _customerData[0].Address.CountryCodeIso2.Trim(),
                        TaxState = string.IsNullOrEmpty(_customerData[0].Address.StateISO2Code) ? "" : _customerData[0].Address.StateISO2Code.Trim()
                    };
                    tv_CustAddress.Text = (string.IsNullOrEmpty(address.AddressLine1) ? "" : address.AddressLine1.Trim()) + " , " + (string.IsNullOrEmpty(address.AddressLine2) ? "" : address.AddressLine2.Trim()) + (string.IsNullOrEmpty(address.AddressLine2) ? "" : " , ") + (string.IsNullOrEmpty(address.City) ? "" : address.City.Trim()) + " , " + (string.IsNullOrEmpty(_customerData[0].Address.StateName) ? "" : _customerData[0].Address.StateName.Trim()) + (string.IsNullOrEmpty(_customerData[0].Address.StateName) ? "" : " , ") +   (string.IsNullOrEmpty(address.PostalCode) ? "" : address.PostalCode.Trim());
                }
            }
            catch (Exception ex)
            {
                // Logged against Application.Context because this method takes no context.
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
        }
        /// <summary>
        /// Customer search. On an exception it returns a new empty response object.
        /// </summary>
        public async Task<CustomerSearchResponse> Returnresponse_CustomerSearch(Context context, string searchText, string strsearchtype,string strUid,CustomerAddress custAddress)
        {
            try
            {
                UtilMethods.ResetTimer(context);
                CreditApplicationService customerService = new CreditApplicationService();
                Uri uri = new Uri(SellaRen.customerSearchUrl);
                CookieContainer cookies = UtilMethods.GetCookiesFromDevice(uri);
                configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();

                if (configSettingsResponse != null)
                {
                    transactionDetail = configSettingsResponse.TransactionDetail;
                    if (configSettingsResponse.ConfigurationDataset != null && configSettingsResponse.ConfigurationDataset.UserProfile != null)
                    {
                        UserProfile userProfile = configSettingsResponse.ConfigurationDataset.UserProfile;
                        strCountryCode = userProfile.UserCountryCode;
                        transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerSupplierId(context, userProfile);

                    }
                }
                // In partner-search mode the selected partner's supplier id and name replace the
                // user's own. This applies only when partnerDetails is present.
                if((CreditAppCommon.ShowFrag_PartnerSearch) && (CreditAppCommon.partnerDetails != null))
                {
                    if (!string.IsNullOrEmpty(CreditAppCommon.partnerDetails[0].PhxSupplierID))
                    {
                        // Convert.ToInt64 throws on a non-numeric PhxSupplierID. The catch then
                        // returns an empty search response.
                        transactionDetail.PartnerSupplierId = Convert.ToInt64(CreditAppCommon.partnerDetails[0].PhxSupplierID.ToString());
                    }
                    if (!string.IsNullOrEmpty(CreditAppCommon.partnerDetails[0].Name))
                    {
                        transactionDetail.PartnerSupplierName = CreditAppCommon.partnerDetails[0].Name;
                    }
 
                }
                // A null address becomes one holding only the country code. A caller-supplied
                // address is sent as is.
                if (custAddress == null)
                {
                    custAddress = new CustomerAddress();
                    custAddress.CountryCodeIso2 = strCountryCode;
                }
                CustomerSearchRequest request = new CustomerSearchRequest()
                {
                    TransactionDetail = transactionDetail,
                    SourceEntryPerson = UtilMethods.GetSourceEntryPerson(),
                    SearchCustByCustNameOrTaxIDRequestDetails = new SearchCustByCustNameOrTaxIDRequestDetails()
                    {
                        SearchType = strsearchtype,
                        CustomerSearchTextName = searchText,
                        Address =custAddress,
                        CustomerUID = strUid
                    }
                };
                AppLoggerDroid.ServicePayload(context.Resources.GetString(Resource.String.LogMsg_CustomerSearch), request, context);
                customerSearchResponse = await customerService.GetCustomers(request, cookies);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                // An empty object instead of null, as the summary says, so no stale results from
                // an earlier search come back.
                customerSearchResponse = new CustomerSearchResponse();
            }
            return customerSearchResponse;
        }
        /// <summary>
        /// Returns true only when all three checks pass: the first REP has a nonzero REPID, the FAM
        /// list is not empty, and, for countries in the Str_US resource, a state list exists. Other
        /// countries pass the third check automatically. A null partnerDetails or a null static
        /// state response throws, and the catch leaves the result false.
        /// </summary>
        public Boolean CheckExist_RepId_StateList_FamList(Context context, String strCountryCode)
        {
            Boolean result = false;
            try
            {
                int intcheck = 0;
                // partnerDetails[0] is used here before it is tested for null on the next check. A
                // null first entry therefore ends in the catch and returns false.
                if (CreditAppCommon.partnerDetails[0].PartnerREP != null && CreditAppCommon.partnerDetails[0].PartnerREP.Count > 0)
                {
                    long strRep = CreditAppCommon.partnerDetails[0].PartnerREP[0].REPID;
                    if (strRep != 0)
                    {
                        intcheck = intcheck + 1;
                    }
                }
                if (CreditAppCommon.partnerDetails[0] != null && CreditAppCommon.partnerDetails[0].PartnerFAM != null && CreditAppCommon.partnerDetails[0].PartnerFAM.Count > 0)
                {
                    intcheck = intcheck + 1;
                }

                // A case-insensitive contains on the Str_US resource text, so any code contained
                // in that text counts as US here.
                if (context.Resources.GetString(Resource.String.Str_US).CaseInsensitiveContains(strCountryCode))
                {
                    if (CreditAppCommon.getStateListResponse.StateList != null && CreditAppCommon.getStateListResponse.StateList.Count > 0)
                    {
                        intcheck = intcheck + 1;
                    }
                }
                else
                {
                    intcheck = intcheck + 1;
                }

                // Each check adds at most one, so 3 means every check passed.
                if (intcheck == 3)
                {
                    result = true;
                }
            }

            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
            return result;
        }
    }
}
