/*
 * Shows the customer chosen earlier in the credit flow, collects an optional installation address
 * and a total finance amount, and submits a credit request. OnCreateView inflates the layout,
 * binds the views, applies fonts and localized text, and wires the handlers; UserVisibleHint
 * resets and refills the form each time the pager shows this page. The submit handler checks the
 * amount and InstallationAddressValidationResponse, then calls SubmitCreditPP, which builds the
 * request from CreditAppCommon, device config and the form. Fields such as strStateCode,
 * strZipOrPostalCode and stateCode_adapter carry state between these steps, and
 * Show_Layouts_InstallationAddress picks which of three address layouts is visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Models;
using ALRITRO.Droid.Utility;
using Java.Util;
using Android.Runtime;
using Android.Content.Res;
using Android.App;
using static Android.Widget.AdapterView;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using static Android.Widget.TextView;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Used as a page of CreditAppPagerFragment's pager: the cancel and edit-partner buttons move
    /// that pager, and the UserVisibleHint override reloads the form whenever the page comes into
    /// view, because the same instance and its views are kept between visits.
    /// </summary>
    public class CustomerOverviewFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Static, so every instance shares one value; each OnCreateView overwrites it with the
        /// same resource string, and it is only passed to AppLoggerDroid.GetEvent as the event
        /// source.
        /// </summary>
        public static string TAG;
        private View view;
        /// <summary>
        /// Holds the summary last built by ShowFinalAddress; an empty value means no installation
        /// address text was entered, and that case switches the page back to the add-address
        /// button.
        /// </summary>
        private String FinalAddress = "";
        private HPProgressBar hpProgressBar;
        private CommonErrorMessages commonErrorMessages;
        private ValidationAll validation = new ValidationAll();
        /// <summary>
        /// Supplies the decision description and application id that SubmitCreditPP passes to the
        /// dialogs in its two fallback branches, those taken when the passed message is not the
        /// amount marker string.
        /// </summary>
        private CreateCreditRequestPPResponseDetail creditRequestDetail = new CreateCreditRequestPPResponseDetail();
        /// <summary>
        /// Replaced by each SubmitCreditPP call with the service result; a null result leads to the
        /// generic error dialog.
        /// </summary>
        private CustomerOverviewSubmitResponse customerOverviewSubmitResponse = new CustomerOverviewSubmitResponse();
        /// <summary>
        /// One helper instance per fragment; it performs the state, fam, validation and submit
        /// calls and shows the shared credit dialogs.
        /// </summary>
        private CreditAppCommonMethods creditAppCommonMethods = new CreditAppCommonMethods();
        private Button btn_cancel, btn_addDiffAddress, btn_submit, btn_editSelectedPartner;
        private EditText et_streetAddress, et_streetAddress2, et_city, et_zipCode, et_totalFinanceAmount, et_PostalCode;
        private TextView tv_SelectedPartnerText, tv_CustomerOverview, tv_addTotalFinanceAmount, tv_streetAddress, tv_city, tv_PostalCode, tv_state, tv_zipCode, tv_finalAddress, tv_SelectedPartner, tv_CustomerName, tv_TaxRegID, tv_Address, tv_PlusImage, tv_errorTotalFinanceAmount, tv_AddressHeader, tv_HeaderInstallationAddress, tv_installAddText;
        /// <summary>
        /// configSettingsResponce, transactionDetail and sourceEntryPersonDetail are overwritten
        /// from device config in SubmitCreditPP. When the config is null they keep their earlier
        /// values, the initial empty objects on a first submit, and those go into the request.
        /// </summary>
        ConfigSettingsResponse configSettingsResponce = new ConfigSettingsResponse();
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPersonDetail = new SourceEntryPerson();
        /// <summary>
        /// Set in several places (GetUserCountryCode in validation and on becoming visible, the
        /// user profile in SubmitCreditPP) and matched against country resource strings by
        /// substring, so whichever step ran last decides the country rules used.
        /// </summary>
        string strCountryCode = string.Empty;
        /// <summary>
        /// Local copy of the state list; FillStateList reads it from and writes it back to
        /// CreditAppCommon.getStateListResponse, so other screens share the same cached list.
        /// </summary>
        GetStateListResponse getStateListResponse = new GetStateListResponse();
        LinearLayout ly_installationAddress_enterData, ly_addDiffAddress_addButton;
        RelativeLayout ly_installAddress_finalAddShow;
        Spinner spinner_StateList, spin_Fam;
        /// <summary>
        /// Layout keys loaded from resources in findIds. Show_Layouts_InstallationAddress compares
        /// its argument against each of them in turn, so three distinct resource values are needed
        /// for one layout to win; with two equal values both branches run and the later one
        /// decides.
        /// </summary>
        string strShow_InstallAddressButton, strShow_FinalInstallAddress, strShow_EnterInstallAddress; 

        /// <summary>
        /// Rebuilt before each validation. The same index pairs an input with its error label, e.g.
        /// etArray[1] (city) with tvArray[1] (city error), and spinArray[0] with spintvArray[0].
        /// </summary>
        EditText[] etArray;
        TextView[] tvArray;
        Spinner[] spinArray;
        TextView[] spintvArray;
        /// <summary>
        /// stateCode_adapter holds state codes in the same order as the spinner's names, with a
        /// placeholder at index 0. It stays null until FillStateList has a non-empty list, and
        /// every lookup by spinner position depends on it.
        /// </summary>
        ArrayAdapter _adapter, stateCode_adapter;
        HPSpinnerAdapter hpadapter_stateList;
        LinearLayout card_PostalCode, card_State, card_ZipCode,lyselectedPartner;
        /// <summary>
        /// strZipOrPostalCode is cached from whichever postal field is visible when
        /// ShowFinalAddress or CheckInstallationAddress runs, strState is the displayed state name
        /// used only in summaries, and strStateCode is the code that SubmitCreditPP sends.
        /// </summary>
        string strZipOrPostalCode, strState, strStateCode;
        /// <summary>
        /// Both flags skip the first change event after each reset in UserVisibleHint, so events
        /// raised while clearing or filling the form from code do not show errors.
        /// </summary>
        bool status_spinnerAddStateSelected = false;
        bool Status_TotalFinanceTextChanged = false;
        ImageView imgDownArrow, btnImgDownArrow_Edit, img_upArrow;
        LinearLayout ll_uparrow;
        TextInputLayout et_StreetAddresslayout, et_StreetAddress2layout, et_Citylayout, et_PostalCodelayout, et_ZipCodelayout;
        /// <summary>
        /// Creates the fragment with an empty Arguments bundle; nothing in this class reads its
        /// arguments, because the data comes from CreditAppCommon.
        /// </summary>
        public static CustomerOverviewFragment NewInstance()
        {
            var fragment = new CustomerOverviewFragment { Arguments = new Bundle() };
            return fragment;
        }
        ScrollView scroll_view;
        /// <summary>
        /// Calls UtilMethods.ResetTimer with the activity, as OnCreateView and UserVisibleHint also
        /// do, so every entry point of this page makes the same call.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        /// <summary>
        /// The order is required: findIds must fill the view fields before setFonts,
        /// setLocalization, SetCountryBasedCurrencySymbol and the handler wiring use them. Any
        /// exception stops the rest of the setup, is logged, and the partly wired view is still
        /// returned.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                TAG = base.Resources.GetString(Resource.String.customeroverview_key_0);
                view = inflater.Inflate(Resource.Layout.CustomerOverview, container, false);
                // Created once per view; the submit handler, SubmitCreditPP and FillStateList show
                // and dismiss this same progress bar.
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;
                findIds();
                setFonts();
                setLocalization();
                // Sets the amount hint before the AfterTextChanged handler is attached, so the
                // hint does not pass through the amount validation below.
                SetCountryBasedCurrencySymbol();

                // Each address field is checked on every edit; validateUserInput receives the
                // field and its own error label and decides whether the label shows.
                et_streetAddress.AfterTextChanged += delegate
                {
                    validation.validateUserInput(et_streetAddress, tv_streetAddress);
                };
                et_city.AfterTextChanged += delegate
                {
                    validation.validateUserInput(et_city, tv_city);
                };
                et_zipCode.AfterTextChanged += delegate
                {
                    validation.validateUserInput(et_zipCode, tv_zipCode);
                };
                et_totalFinanceAmount.AfterTextChanged += delegate
                {
                    // The first AfterTextChanged after the flag is reset only arms the flag and
                    // changes nothing. This keeps the required-field error hidden when the amount
                    // is filled in from code (the QQApplyCredit prefill or clearing the field);
                    // only later edits mark an empty field as required.
                    if (Status_TotalFinanceTextChanged == true)
                    {
                        if (string.IsNullOrEmpty(et_totalFinanceAmount.Text))
                        {
                            et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.textstyle_css_required);
                            tv_errorTotalFinanceAmount.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            UtilMethods.CheckValidationForDecimal_QQ(et_totalFinanceAmount.Text, et_totalFinanceAmount, "Yes");
                            et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.textstyle_css);
                            tv_errorTotalFinanceAmount.Visibility = ViewStates.Gone;
                        }
                    }
                    Status_TotalFinanceTextChanged = true;
                };

                // Starts the amount field in its normal style with the error hidden, whatever the
                // earlier handler wiring did.
                et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.textstyle_css);
                tv_errorTotalFinanceAmount.Visibility = ViewStates.Gone;

                spinner_StateList.ItemSelected += (sender, args) =>
                {
                    // The first ItemSelected, which Android raises when an adapter is set, is not
                    // validated, so the state error does not show before the user has picked
                    // anything.
                    if (status_spinnerAddStateSelected == true)
                    {
                        validation.validateUserInput(null, null, spinner_StateList, tv_state);
                    }

                    // Position 0 is the "select" placeholder in both the name list and the code
                    // list, so it never becomes a state code. Picking the placeholder again keeps
                    // the last real code.
                    if (args.Position != 0)
                    {
                        // stateCode_adapter is built in FillStateList with the same order as the
                        // spinner's name list, so the same position gives the matching state code.
                        // A selection made before FillStateList has run would fail here.
                        strStateCode = stateCode_adapter.GetItem(args.Position).ToString();
                    }
                    status_spinnerAddStateSelected = true;
                };

                et_PostalCode.AfterTextChanged += delegate
                {
                    validation.validateUserInput(et_PostalCode, tv_PostalCode);
                };

                // Flow: log, check the network, show progress, check the amount, await the address
                // validation, check that the stored data exists, then hand off to SubmitCreditPP.
                // Each path that stops earlier dismisses the progress bar itself.
                btn_submit.Click += async (a, b) =>
                {
                    try
                    {
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.customeroverviewfragment_submit));
                        // Without a network the alert is shown at once, before any progress bar or
                        // field check, so no error styling changes.
                        if (UtilMethods.IsNetworkAvailable(Activity))
                        {
                            var progresMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_progressbar), Resources.GetString(Resource.String.progressbardefaultstring));
                            hpProgressBar.ShowProgress(Activity, progresMessage);
                            string TotalFinance_errorMessage = string.Empty;

                            // check TotalFinance validation
                            bool status_totalFinanceAmount = new bool();

                            // An empty amount still lets the installation address check below run,
                            // so all field errors show at once. The request is only sent when both
                            // checks pass.
                            status_totalFinanceAmount = !string.IsNullOrEmpty(et_totalFinanceAmount.Text) ? true : false;

                            if (status_totalFinanceAmount == true)
                            {
                                et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.textstyle_css);
                                tv_errorTotalFinanceAmount.Visibility = ViewStates.Gone;
                                // This resource string is used as a marker that the amount check
                                // passed. SubmitCreditPP compares against the same string to
                                // choose how the response is shown.
                                TotalFinance_errorMessage = Resources.GetString(Resource.String.customeroverview_apply_creditamout);
                            }
                            else
                            {
                                et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.textstyle_css_required);
                                tv_errorTotalFinanceAmount.Visibility = ViewStates.Visible;
                            }

                            // Awaited even when the amount is empty, so address errors and the
                            // amount error appear together; a failed address check also reopens
                            // the entry layout.
                            bool status = await InstallationAddressValidationResponse(); // check Installation address validation

                            // All three conditions must hold. TotalFinance_errorMessage is set
                            // only on the passing branch above, so an empty amount always ends in
                            // the else branch with just the progress bar dismissed.
                            if (status && status_totalFinanceAmount && !string.IsNullOrEmpty(TotalFinance_errorMessage))
                            {
                                // The request is only sent when the rep id, state list and fam
                                // list are already stored on the device; otherwise the user sees
                                // an alert and nothing is submitted.
                                bool IsdataSaved = creditAppCommonMethods.CheckExist_RepId_StateList_FamList(Activity, strCountryCode);
                                // CheckExist_RepId_StateList_FamList takes the country code left
                                // by InstallationAddressValidationResponse, which refreshed
                                // strCountryCode just before.
                                if (IsdataSaved == true)
                                {
                                    // SubmitCreditPP is async void and is not awaited. It
                                    // dismisses the progress bar itself on every path it handles.
                                    SubmitCreditPP(TotalFinance_errorMessage);
                                }
                                else
                                {
                                    hpProgressBar.DismissProgres();
                                    string alert_message = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.alert_message), Resources.GetString(Resource.String.creditoverview_error_message));
                                    commonErrorMessages.ShowErrorAlertDialog_GotoOK(Activity, alert_message);
                                }
                                
                            }
                            else
                            {
                                // Validation failed: the progress bar is hidden and the field
                                // errors shown by the checks above stay visible for the user.
                                hpProgressBar.DismissProgres();
                            }
                        }
                        else
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.noconnectivity_errormessage), Resources.GetString(Resource.String.noconnectivityerrormessage)));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the handler, including one from the awaited validation,
                        // ends here, so the progress bar never stays on screen after a failure.
                        hpProgressBar.DismissProgres();
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // The add button and the plus image both open the entry layout without changing
                // any cached value.
                btn_addDiffAddress.Click += (s, e) =>
                {
                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                };

                tv_PlusImage.Click += (s, e) =>
                {
                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                };

                // The cached zip/postal code is cleared and the state code is reset to the state
                // the spinner shows before the entry layout is shown again, so a stale value from
                // an earlier entry is not sent if the user does not pick again.
                imgDownArrow.Click += (s, e) =>
                {
                    // Example: with the spinner on position 3, the code at index 3 of
                    // stateCode_adapter becomes strStateCode; with the placeholder at position 0
                    // it becomes "".
                    strStateCode = spinner_StateList.SelectedItemPosition > 0 ? stateCode_adapter.GetItem(spinner_StateList.SelectedItemPosition).ToString() : "";
                    strZipOrPostalCode = "";
                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                };

                // Reopens the entry layout from the summary and hides any address errors left from
                // an earlier failed check.
                btnImgDownArrow_Edit.Click += (s, e) =>
                {
                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                    DisableErrorList();
                };

                // Collapses to the summary without validating, so ShowFinalAddress updates
                // strZipOrPostalCode and the summary text from whatever is typed.
                img_upArrow.Click += (s, e) =>
                {
                    ShowFinalAddress();
                    moveScrollToUp();
                };

                ll_uparrow.Click += (s, e) =>
                {
                    ShowFinalAddress();
                    moveScrollToUp();
                };

                // Cancel only moves the pager; the typed values stay in the fields until
                // UserVisibleHint clears them on the next visit.
                btn_cancel.Click += (s, e) =>
                {
                    AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.customeroverview_canceledit));
                    // The pager position depends on how this screen was reached: 1 returns to
                    // partner search, 0 returns to the info overview.
                    if (CreditAppCommon.ShowFrag_PartnerSearch == true)
                    {
                        // show PartnerSearch
                        CreditAppPagerFragment.pager.CurrentItem = 1;
                    }
                    else
                    {
                        // show InfoOverview
                        CreditAppPagerFragment.pager.CurrentItem = 0;
                    }
                };
                btn_editSelectedPartner.Click += (s, e) =>
                {
                    // show InfoOverview
                    CreditAppPagerFragment.pager.CurrentItem = 0;
                };

                // The selected-partner row is shown only when the user came through partner
                // search, matching the page that cancel returns to.
                if (CreditAppCommon.ShowFrag_PartnerSearch == true)
                {
                    lyselectedPartner.Visibility = ViewStates.Visible;
                }
                else
                {
                    lyselectedPartner.Visibility = ViewStates.Gone;
                }

                // The prefill runs after the AfterTextChanged handler is attached, so while the
                // flag is false this change only arms it and no error is shown.
                if (!string.IsNullOrEmpty(CreditAppCommon.QQApplyCredit_TotalFinanceAmount))
                {
                    // The amount is prefilled only when the quick-quote flow asked for it;
                    // otherwise the field is cleared.
                    et_totalFinanceAmount.Text = CreditAppCommon.SetQQApplyCredit == true ? CreditAppCommon.QQApplyCredit_TotalFinanceAmount : "";
                }
                // Posts a scroll to the top so the page opens at its header.
                moveScrollToUp();
            }
            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            // Runs even when the setup above throws, so the timer is always reset and the inflated
            // view is returned.
            UtilMethods.ResetTimer(Activity);
            return view;
        }

        // Submit for CheckOut
        public async void SubmitCreditPP(string TotalFinance_errorMessage)
        {
            try
            {
                string UID = string.Empty;
                string customerLegalName = string.Empty;
                string DNBNumber = string.Empty;
                // new Decimal() is zero, so an empty amount field sends 0 as the total request
                // amount.
                Decimal PPTotalRequestAmount = new Decimal();
                string strIncomeCurrencyCode = string.Empty;
                string strExistingFamID = string.Empty;
        
                RepresentativeInfo repInfo = new RepresentativeInfo();
      

                if (!string.IsNullOrEmpty(et_totalFinanceAmount.Text))
                {
                    // Convert.ToDecimal parses with the current culture. Text that does not parse
                    // throws, and the catch below only logs it and hides the progress bar.
                    PPTotalRequestAmount = Convert.ToDecimal(et_totalFinanceAmount.Text);
                }
                // Position 0 of the fam spinner is the placeholder, so no selection is passed as
                // an empty id before it is resolved.
                strExistingFamID = spin_Fam.SelectedItemPosition > 0 ? spin_Fam.SelectedItem.ToString() : "";
                // The selected fam text, or "" for the placeholder, is turned into the id that is
                // sent by GetFamId.
                strExistingFamID = creditAppCommonMethods.GetFamId(Activity, strExistingFamID);

                // When the device has no config, transaction and source person keep their earlier
                // values, repInfo stays an empty RepresentativeInfo and the currency code stays
                // "".
                configSettingsResponce = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponce != null)
                {
                    transactionDetail = configSettingsResponce.TransactionDetail;
                    sourceEntryPersonDetail = UtilMethods.GetSourceEntryPerson();
                    if (configSettingsResponce.ConfigurationDataset != null)
                    {
                        if (configSettingsResponce.ConfigurationDataset.UserProfile != null)
                        {
                            UserProfile userprofile = configSettingsResponce.ConfigurationDataset.UserProfile;
                            strCountryCode = userprofile.UserCountryCode;
                            // Writes the supplier id into the TransactionDetail object taken from
                            // the config, and that same object goes into the request.
                            transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerSupplierId(Activity, userprofile);

                            repInfo = new RepresentativeInfo
                            {
                                ExistingFamID = strExistingFamID,
                            };

                            // This assumes partnerDetails has at least one entry; an empty list
                            // throws here.
                            if (CreditAppCommon.partnerDetails[0].PartnerREP != null && CreditAppCommon.partnerDetails[0].PartnerREP.Count > 0)
                            {
                                // Only the first rep of the first partner is sent; other reps are
                                // ignored.
                                repInfo.PartnerRepID = CreditAppCommon.partnerDetails[0].PartnerREP[0].REPID;
                            }     
                        }
                        if (configSettingsResponce.ConfigurationDataset.Pricing != null)
                        {
                            strIncomeCurrencyCode = configSettingsResponce.ConfigurationDataset.Pricing.UserCurrencyCode.Trim();
                        }

                        // For this country the currency code from pricing is always replaced by a
                        // fixed resource value.
                        if (strCountryCode == Resources.GetString(Resource.String.Config_Country_India))
                        {
                            // Example: when strCountryCode equals the India config string, any
                            // pricing currency is replaced by the fixed resource value; this is an
                            // exact match, unlike the substring checks below.
                            strIncomeCurrencyCode = Resources.GetString(Resource.String.customeroverview_htmlpage_defaultvalue);
                        }
                    }
                }

                // incIndex stays 0, so the first search result is always the customer whose
                // details are sent.
                int incIndex = 0;
                Address CustomerAddress = new Address();
                // With no search results, CustomerAddress stays an empty Address and UID and
                // DNBNumber stay "", so the request still goes out with blank customer fields.
                if (CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType.Count > 0)
                {
                    List<SearchCustByCustNameOrTaxIDResponseDetailType> searchCustByCustomerNameDetails = CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType;
                    // Each field is trimmed; a null or empty source value becomes "", and
                    // StateISO2Code fills both StateCode and TaxState.
                    CustomerAddress = new Address
                    {
                        AddressLine1 = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].Address.AddressLine1) ? "" : searchCustByCustomerNameDetails[incIndex].Address.AddressLine1.Trim(),
                        AddressLine2 = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].Address.AddressLine2) ? "" : searchCustByCustomerNameDetails[incIndex].Address.AddressLine2.Trim(),
                        City = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].Address.City) ? "" : searchCustByCustomerNameDetails[incIndex].Address.City.Trim(),
                        StateCode = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].Address.StateISO2Code) ? "" : searchCustByCustomerNameDetails[incIndex].Address.StateISO2Code.Trim(),
                        PostalCode = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].Address.PostalCode) ? "" : searchCustByCustomerNameDetails[incIndex].Address.PostalCode.Trim(),
                        CountryCodeIso2 = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].Address.CountryCodeIso2) ? "" : searchCustByCustomerNameDetails[incIndex].Address.CountryCodeIso2.Trim(),
                        TaxState = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].Address.StateISO2Code) ? "" : searchCustByCustomerNameDetails[incIndex].Address.StateISO2Code.Trim(),
                    };

                    // A customer without a state gets a fixed state code unless the user's country
                    // is in the Britain config string. The check is a substring match on the
                    // config value, not an equality test.
                    if (string.IsNullOrEmpty(CustomerAddress.StateCode))
                    {
                        if (Resources.GetString(Resource.String.Config_Country_Britain).CaseInsensitiveContains(strCountryCode, StringComparison.InvariantCultureIgnoreCase) == false)
                        {
                            CustomerAddress.StateCode = Resources.GetString(Resource.String.customeroverview_state_britain_0);
                        }
                    }

                    // Ireland
                    if (Resources.GetString(Resource.String.Config_Country_Ireland).CaseInsensitiveContains(strCountryCode, StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        // For countries in the Ireland config string the state code is always
                        // replaced by the fixed resource value, even over a state from the search
                        // result, and an empty postal code becomes "0".
                        CustomerAddress.StateCode = Resources.GetString(Resource.String.customeroverview_state_britain_0);
                        
                        CustomerAddress.PostalCode = string.IsNullOrEmpty(CustomerAddress.PostalCode) ? "0" : CustomerAddress.PostalCode.Trim();
                    }

                    customerLegalName = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].CustomerName) ? "" : searchCustByCustomerNameDetails[incIndex].CustomerName.Trim();
                    // UID becomes the CustomerTaxOrRegistrationId of the request.
                    UID = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].UID) ? "" : searchCustByCustomerNameDetails[incIndex].UID.ToString().Trim();
                    // DNBNumber is turned into a string before the empty check, so a null
                    // DNBNumber throws here, and the catch below only logs the error and hides the
                    // progress bar.
                    DNBNumber = string.IsNullOrEmpty(searchCustByCustomerNameDetails[incIndex].DNBNumber.ToString()) ? "" : searchCustByCustomerNameDetails[incIndex].DNBNumber.ToString().Trim();

                    string strZero = "";
                    // Left-pads the number with zeros to at least nine characters, e.g. "12345"
                    // becomes "000012345"; a value already nine or more characters long is left
                    // unchanged.
                    for (int i = 0; i < 9 - DNBNumber.Length; i++)
                    {
                        strZero = strZero + "0";
                    }
                    // Example: an empty DNBNumber runs the loop nine times and becomes
                    // "000000000"; "1234567890" has ten characters, so the loop does not run and
                    // it is unchanged.
                    DNBNumber = strZero + DNBNumber;
                }

                // With no state picked, and outside the Britain config countries, the typed city
                // is sent as the state code.
                if (string.IsNullOrEmpty(strStateCode))
                {
                    if (Resources.GetString(Resource.String.Config_Country_Britain).CaseInsensitiveContains(strCountryCode, StringComparison.InvariantCultureIgnoreCase) == false)
                    {
                        // Example: no state picked, a country outside the Britain string and city
                        // "Springfield" send "Springfield" as both StateCode and TaxState of the
                        // installation address.
                        strStateCode = et_city.Text.Trim();
                    }
                }

                // Ireland
                if (Resources.GetString(Resource.String.Config_Country_Ireland).CaseInsensitiveContains(strCountryCode, StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    // The installation address gets the same Ireland rules as the customer
                    // address: the fixed state code and "0" for an empty postal code.
                    strStateCode = Resources.GetString(Resource.String.customeroverview_state_britain_0);
                    
                    strZipOrPostalCode = string.IsNullOrEmpty(strZipOrPostalCode) ? "0" : strZipOrPostalCode.Trim();
                }

                // Starts as an empty object and is replaced either by null or by one holding the
                // typed installation address.
                PPEquipment PPEquipment = new PPEquipment();
                // Only when every installation field is blank and no state is picked is
                // PPEquipment set to null, so no installation location is sent.
                if (et_streetAddress.Text.Trim() == "" && et_city.Text.Trim() == "" && et_zipCode.Text.Trim() == "" && et_PostalCode.Text.Trim() == "" && spinner_StateList.SelectedItemPosition == 0)
                {
                    // Unlike the check in InstallationAddressValidationResponse, this one trims,
                    // so fields holding only spaces count as blank here.
                    PPEquipment = null;
                }
                else
                {
                    // The postal code comes from the cached strZipOrPostalCode rather than the
                    // fields, so it reflects the last ShowFinalAddress or CheckInstallationAddress
                    // run; the submit path runs ShowFinalAddress during validation before this
                    // point.
                    Address tmpCusAdd = new Address()
                    {
                        AddressLine1 = et_streetAddress.Text.Trim(),
                        AddressLine2 = et_streetAddress2.Text.Trim(),
                        City = et_city.Text.Trim(),
                        StateCode = string.IsNullOrEmpty(strStateCode) ? "" : strStateCode.Trim(),
                        PostalCode = string.IsNullOrEmpty(strZipOrPostalCode) ? "" : strZipOrPostalCode.Trim(),
                        CountryCodeIso2 = string.IsNullOrEmpty(strCountryCode) ? "" : strCountryCode.Trim(),
                        TaxState = string.IsNullOrEmpty(strStateCode) ? "" : strStateCode.Trim(),
                    };

                    Address CustomerInstallationAddress = new Address();
                    if (tmpCusAdd != null)
                    {
                        CustomerInstallationAddress = tmpCusAdd;
                    }

                    // When there is no state code, the installation country is cleared as well.
                    if (string.IsNullOrEmpty(CustomerInstallationAddress.StateCode))
                    {
                        // Example: with an empty state code the country code is cleared too, so
                        // the address goes out with both fields "".
                        CustomerInstallationAddress.CountryCodeIso2 = "";
                    }

                    // Exactly one install location is sent, holding the typed address.
                    List<PPInstallLocation> tmpInstallation = new List<PPInstallLocation>();
                    tmpInstallation.Add(new PPInstallLocation
                    {
                        PPAddress = CustomerInstallationAddress
                    });
                    PPEquipment = new PPEquipment
                    {
                        PPInstallLocations = tmpInstallation,
                    };
                }

                // Create Request and send
                CustomerOverviewSubmitRequest customerOverviewSubmitRequest = new CustomerOverviewSubmitRequest
                {
                    TransactionDetail = transactionDetail,
                    CreateCreditRequestPPRequestDetail = new CreateCreditRequestPPRequestDetail
                    {
                        SourceEntryPerson = sourceEntryPersonDetail,
                        RepresentativeInfo = repInfo,
                        PPCustomerDetails = new PPCustomerDetails
                        {
                            DirectCustomer = false,
                            FinaceTerm = "",
                            CustomerContact = "",
                            CustomerContactFirstName = "",
                            CustomerContactLastName = "",
                            CustomerContactEmail = "",
                            CustomerContactPhone = "",
                            CustomerLegalName = tv_CustomerName.Text,
                            DoingBusinessAs = "",
                            CustomerAddress = CustomerAddress,
                            Phone = "",
                            CustomerTaxOrRegistrationId = UID,
                            ObvoriaCustomerNumber = "0",
                            DNBNumber = DNBNumber,
                            SICCode = "0",
                            NAICCode = "0",
                            NumberOfEmployees = 0,
                        },
                        PPEquipment = PPEquipment,
                        PPCreditRequest = new PPCreditRequest
                        {
                            PPPromotionOfferingID = 0,
                            PPPromotionOfferingDescription = "",
                            PPHardwareAmount = 0m,
                            PPPrinterAmount = 0m,
                            PPSoftwareAmount = 0m,
                            PPServicesAmount = 0m,
                            PPTotalRequestAmount = PPTotalRequestAmount,
                            PPRequestAmountCurrency = strIncomeCurrencyCode,
                            PPComments = Resources.GetString(Resource.String.customeroverview_comments_defaultvalue),
                            PPUserDefinedField1 = ""
                        },
                        Existingcustomer = Resources.GetString(Resource.String.key_true)
                    }
                };

                // The full request is logged before sending, so the payload is recorded even if
                // the call fails.
                AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.customeroverview_checkout), customerOverviewSubmitRequest, Activity);
                // The progress bar is passed in as well; the branches below dismiss it again on
                // each path they handle.
                customerOverviewSubmitResponse = await creditAppCommonMethods.SubmitCreditPP_CustomerOverview(hpProgressBar, Activity, customerOverviewSubmitRequest);

                string DecisionDescription = string.Empty;
                string strCreditApplicationId = string.Empty;

                // A null response means the call gave no result and leads to the generic error
                // dialog in the else branch.
                if (customerOverviewSubmitResponse != null)
                {

                    // Resources.GetString(Resource.String.customeroverview_apply_creditamout).Trim() is string is returned when valid amount fill in total amountbox
                    if (Resources.GetString(Resource.String.customeroverview_apply_creditamout).Trim() == TotalFinance_errorMessage.Trim())
                    {
                        // Marker matched: the amount check passed. The response detail is read
                        // only when present; otherwise both values stay "" and the validation
                        // messages are used.
                        hpProgressBar.DismissProgres();
                        if (customerOverviewSubmitResponse != null && customerOverviewSubmitResponse.CreateCreditRequestPPResponseDetail != null)
                        {
                            DecisionDescription = customerOverviewSubmitResponse.CreateCreditRequestPPResponseDetail.CreditDecisionDescription;
                            strCreditApplicationId = customerOverviewSubmitResponse.CreateCreditRequestPPResponseDetail.CreditApplicationId;
                        }

                        // A credit application id means a decision was made. Without one, the
                        // transaction result's validation messages are shown. If there are none,
                        // the progress bar has already been dismissed and no dialog appears.
                        if (!string.IsNullOrEmpty(strCreditApplicationId))
                        {
                            // Shows the decision text together with the new application id.
                            creditAppCommonMethods.ShowAlertDialog(Activity, DecisionDescription, strCreditApplicationId);
                        }
                        else
                        {
                            // Generic Error
                            string errorMessages = UtilMethods.GetValidationText_ErrorMessages(Activity, customerOverviewSubmitResponse.TransactionResult);
                            if (!string.IsNullOrEmpty(errorMessages))
                            {
                                commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessages);
                                return;
                            }
                        }

                    }
                    else if (!string.IsNullOrEmpty(TotalFinance_errorMessage))
                    {
                        // Reached only when the passed message is non-empty and differs from the
                        // marker string; the message itself is shown with the values of
                        // creditRequestDetail.
                        hpProgressBar.DismissProgres();
                        creditAppCommonMethods.ShowErrorAlertDialog_SubmitCreditPP(Activity, TotalFinance_errorMessage, creditRequestDetail.CreditDecisionDescription, creditRequestDetail.CreditApplicationId);
                    }
                    else
                    {
                        // Show Alert
                        hpProgressBar.DismissProgres();
                        // Reached only when the passed message is empty; it shows the decision
                        // values held in creditRequestDetail.
                        creditAppCommonMethods.ShowAlertDialog(Activity, creditRequestDetail.CreditDecisionDescription, creditRequestDetail.CreditApplicationId);
                    }
                }
                else
                {
                    hpProgressBar.DismissProgres();
                    // GetLocalizationString receives a key resource and a default resource string,
                    // as with every message on this page.
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.admin_error_message), Resources.GetString(Resource.String.error_occurred)));
                }
            }
            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Uses the cached state list when it has entries and otherwise fetches it, then stores the
        /// result back in the cache. It builds two adapters with matching positions: names for the
        /// spinner and codes for the lookup, each with a placeholder at index 0.
        /// </summary>
        public async void FillStateList()
        {
            try
            {
                // Logs the call before the cache check, so it is recorded even when the cached
                // list is used.
                AppLoggerDroid.GetEvent(Activity, TAG, base.Resources.GetString(Resource.String.stateproxy_called));
                if (CreditAppCommon.getStateListResponse != null)
                {
                    getStateListResponse = CreditAppCommon.getStateListResponse;
                    // If the cache is non-null but its StateList is null, this throws. The catch
                    // below only logs it and hides the progress bar.
                    if (getStateListResponse.StateList.Count <= 0)
                    {
                        // A progress bar with an empty message is shown only when a network fetch
                        // is needed; the cached path shows none.
                        hpProgressBar.ShowProgress(Activity, "");
                        getStateListResponse = await creditAppCommonMethods.Returnresponse_StateList(Activity);
                    }
                }
                else
                {
                    hpProgressBar.ShowProgress(Activity, "");
                    getStateListResponse = await creditAppCommonMethods.Returnresponse_StateList(Activity);
                }
                // Written back even when the fetch returned null, so a failed fetch clears the
                // cache and the next call fetches again.
                CreditAppCommon.getStateListResponse = getStateListResponse;

                if (getStateListResponse != null)
                {
                    if (getStateListResponse.StateList != null)
                    {
                        if (getStateListResponse.StateList.Count > 0)
                        {
                            // Example: a StateList of A and B gives names [select, A, B] and codes
                            // [select, codeA, codeB], so spinner position 2 maps to codeB through
                            // stateCode_adapter.
                            List<string> list = getStateListResponse.StateList.Select(o => o.StateName).ToList();
                            list.Insert(0, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customeroverview_key_4), Resources.GetString(Resource.String.customeroverview_select)));
                            hpadapter_stateList = new HPSpinnerAdapter(Activity, list.ToArray());
                            // Setting a new adapter resets the spinner, so a state picked before
                            // the reload is lost and strStateCode keeps its old value until the
                            // next pick.
                            spinner_StateList.Adapter = hpadapter_stateList;

                            var objList = getStateListResponse.StateList.Select(o => o.StateCode).ToList();
                            objList.Insert(0, Resources.GetString(Resource.String.customeroverview_select));
                            // This adapter is never attached to a view; it serves only the GetItem
                            // and GetPosition lookups, and the list item layout satisfies the
                            // constructor.
                            stateCode_adapter = new ArrayAdapter(this.Context, Android.Resource.Layout.SimpleListItem1, objList);

                            tv_state.Visibility = ViewStates.Gone;
                        }
                        tv_state.Visibility = ViewStates.Gone;
                    }
                    tv_state.Visibility = ViewStates.Gone;
                }
                // Dismissed on every path, including the cached one where no progress bar was
                // shown.
                hpProgressBar.DismissProgres();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                hpProgressBar.DismissProgres();
            }
        }

        /// <summary>
        /// Returns true when the installation address is left completely empty or passes
        /// validation. For Britain config countries it also needs the remote city/state/postal
        /// check to return no message. On failure the entry layout is shown again.
        /// </summary>
        public async Task<bool> InstallationAddressValidationResponse()
        {
            // status changes only in the catch, so an exception makes the method return false,
            // treating the address as invalid.
            var status = true;
            // The arrays are rebuilt here so validate always receives the current views in the
            // fixed field and label order.
            etArray = new EditText[4] { et_streetAddress, et_city, et_zipCode, et_PostalCode };
            tvArray = new TextView[4] { tv_streetAddress, tv_city, tv_zipCode, tv_PostalCode };
            spinArray = new Spinner[1] { spinner_StateList };
            spintvArray = new TextView[1] { tv_state };

            try
            {
                // Refreshes the country code, which the Britain substring check below and the
                // submit handler's data check both use.
                strCountryCode = UtilMethods.GetUserCountryCode();
                // if no installation address is entered, then allow to proceed
                if (et_streetAddress.Text == "" && et_city.Text == "" && et_zipCode.Text == "" && et_PostalCode.Text == "" && spinner_StateList.SelectedItemPosition == 0)
                {
                    // An empty address clears old errors and shows the add button again, since
                    // ShowFinalAddress finds an empty summary.
                    DisableErrorList();
                    ShowFinalAddress();
                    return true;
                }

                // validate checks every field with its paired label and returns false if any
                // fails, showing the matching error labels.
                bool bValidate = validation.validate(etArray, tvArray, spinArray, spintvArray);

                if (bValidate == true)
                {
                    // validation passed so show final address
                    ShowFinalAddress();

                    // validation passed, then check for  PostalCode or ZipCode validation
                    if (Resources.GetString(Resource.String.Config_Country_Britain).Contains(strCountryCode))
                    {
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.customer_overview_ireland));

                        // strZipOrPostalCode was filled by the ShowFinalAddress call just above,
                        // so the call must stay before this one.
                        var error_message = await creditAppCommonMethods.CheckAPI_InstallationAddressValidation(Activity, et_city.Text, strStateCode, strZipOrPostalCode);

                        if (!string.IsNullOrEmpty(error_message))
                        {
                            // A remote error reopens the entry layout with the typed values kept
                            // and then shows the message.
                            Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                            commonErrorMessages.ShowErrorAlertDialog(Activity, error_message);
                            return false;
                        }
                        return true;
                    }
                    return true;
                }
                else
                {
                    // leave all the fields as it is and show edit layout
                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Any exception in the checks, including the remote call, is logged and reported
                // as a failed validation.
                status = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return status;
        }

        /// <summary>
        /// Pager pages stay alive, so every time this page is shown its form is reset: address
        /// fields, amount and errors are cleared, any saved installation address is restored, and
        /// the state and fam lists are reloaded.
        /// </summary>
        public override bool UserVisibleHint
        {
            get
            {
                return base.UserVisibleHint;
            }
            set
            {
                // The base value is set first so Android sees the visibility change even when the
                // refresh below throws.
                base.UserVisibleHint = value;

                // Only becoming visible triggers the refresh; hiding the page changes nothing.
                if (value == true)
                {
                    try
                    {
                        UtilMethods.ResetTimer(Activity);
                        // Refreshes the partner, customer name, tax id and address line from
                        // CreditAppCommon, which may have changed on earlier pages.
                        ShowDataCustomerOverView();
                        moveScrollToUp();

                        etArray = new EditText[4] { et_streetAddress, et_city, et_zipCode, et_PostalCode };
                        tvArray = new TextView[4] { tv_streetAddress, tv_city, tv_zipCode, tv_PostalCode };
                        // ClearText empties the four address fields and resets the state spinner
                        // and its label through validation.
                        validation.ClearText(etArray, tvArray, spinner_StateList, tv_state);

                        et_streetAddress2.Text = "";
                        // Clearing the amount may raise AfterTextChanged with the flag still true
                        // from earlier edits and show the error; the style and error visibility
                        // are reset again a few lines below.
                        et_totalFinanceAmount.Text = "";
                        DisableErrorList();
                        // The reset flags are set after the fields are cleared, so the text and
                        // selection events fired by clearing and prefilling are not treated as
                        // user edits.
                        CheckInstallationAddress();
                        status_spinnerAddStateSelected = false;
                        Status_TotalFinanceTextChanged = false;
                        if (!string.IsNullOrEmpty(CreditAppCommon.QQApplyCredit_TotalFinanceAmount))
                        {
                            et_totalFinanceAmount.Text = CreditAppCommon.SetQQApplyCredit == true ? CreditAppCommon.QQApplyCredit_TotalFinanceAmount : "";
                        }
                        et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.textstyle_css);
                        tv_errorTotalFinanceAmount.Visibility = ViewStates.Gone;

                        strCountryCode = UtilMethods.GetUserCountryCode();
                        // Substring test against the state-list country string; an empty country
                        // code also matches, so the state list is loaded then too.
                        if (Resources.GetString(Resource.String.Config_Country_StateList).Contains(strCountryCode))
                        {
                            // This is not awaited, so stateCode_adapter may still be null while
                            // CheckInstallationAddress above uses it for a shown state spinner.
                            FillStateList();
                        }

                        // The fam dropdown is refilled on every visit, which resets its selection.
                        creditAppCommonMethods.Filldropdown_FamList(Activity, spin_Fam);
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                        hpProgressBar.DismissProgres();
                    }
                }
            }
        }

        public void ShowDataCustomerOverView()
        {
            try
            {
                string TaxId = string.Empty;
                // Partner name comes from the shared CreditAppCommon state set on the partner
                // pages.
                tv_SelectedPartner.Text = CreditAppCommon.PartnerName;

                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                // The null check covers only the response. A null ConfigurationDataset or Credit
                // throws, and the catch below only logs it.
                if (configSettingsResponse != null)
                    if (configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails != null && configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails.Count > 0)
                    {
                        // Only the first country tax entry is used for the label.
                        TaxId = configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails[0].CountryTaxIDLabel;
                    }

                // With no search result the customer texts keep their previous values.
                if (CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType.Count > 0)
                {
                    List<SearchCustByCustNameOrTaxIDResponseDetailType> searchCustByCustomerNameDetails = CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType;
                    tv_CustomerName.Text = searchCustByCustomerNameDetails[0].CustomerName;
                    // Example: label "VAT" and UID "123" give "VAT : 123"; with no label the text
                    // is " : 123".
                    tv_TaxRegID.Text = TaxId + " : " + searchCustByCustomerNameDetails[0].UID;                                        

                    // This Address is built only for the display line below. Example: line1 "1
                    // Main St", empty line2, city "Springfield", state name "X" and postal "12345"
                    // give "1 Main St , Springfield , X , 12345".
                    Address CustomerAddress = new Address()
                    {
                        AddressLine1 = string.IsNullOrEmpty(searchCustByCustomerNameDetails[0].Address.AddressLine1) ? "" : searchCustByCustomerNameDetails[0].Address.AddressLine1.Trim(),
                        AddressLine2 = string.IsNullOrEmpty(searchCustByCustomerNameDetails[0].Address.AddressLine2) ? "" : searchCustByCustomerNameDetails[0].Address.AddressLine2.Trim(),
                        City = string.IsNullOrEmpty(searchCustByCustomerNameDetails[0].Address.City) ? "" : searchCustByCustomerNameDetails[0].Address.City.Trim(),
                        StateCode = string.IsNullOrEmpty(searchCustByCustomerNameDetails[0].Address.StateISO2Code) ? "" : searchCustByCustomerNameDetails[0].Address.StateISO2Code.Trim(),
                        PostalCode = string.IsNullOrEmpty(searchCustByCustomerNameDetails[0].Address.PostalCode) ? "" : searchCustByCustomerNameDetails[0].Address.PostalCode.Trim(),
                        CountryCodeIso2 = string.IsNullOrEmpty(searchCustByCustomerNameDetails[0].Address.CountryCodeIso2) ? "" : searchCustByCustomerNameDetails[0].Address.CountryCodeIso2.Trim(),
                        TaxState = string.IsNullOrEmpty(searchCustByCustomerNameDetails[0].Address.StateISO2Code) ? "" : searchCustByCustomerNameDetails[0].Address.StateISO2Code.Trim(),
                    };

                    // Separators are added even when a line is empty, e.g. an empty AddressLine1
                    // gives " , City , ...". State name and AddressLine2 are skipped together with
                    // their separators.
                    tv_Address.Text = (string.IsNullOrEmpty(CustomerAddress.AddressLine1) ? "" : (CustomerAddress.AddressLine1.Trim())) + " , "
                        + (string.IsNullOrEmpty(CustomerAddress.AddressLine2) ? "" : (CustomerAddress.AddressLine2.Trim())) + (string.IsNullOrEmpty(CustomerAddress.AddressLine2) ? "" : " , ")
                        + (string.IsNullOrEmpty(CustomerAddress.City) ? "" : (CustomerAddress.City.Trim())) + " , "
                        + (string.IsNullOrEmpty(searchCustByCustomerNameDetails[0].Address.StateName) ? "" : (searchCustByCustomerNameDetails[0].Address.StateName.Trim())) + (string.IsNullOrEmpty(searchCustByCustomerNameDetails[0].Address.StateName) ? "" : " , ")
                        + (string.IsNullOrEmpty(CustomerAddress.PostalCode) ? "" : (CustomerAddress.PostalCode.Trim()));
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Every lookup uses the inflated view; an id missing from the layout leaves its field
        /// null, and the first later use of that field throws into the caller's catch.
        /// </summary>
        private void findIds()
        {
            try
            {
                et_streetAddress = view.FindViewById<EditText>(Resource.Id.customeroverview_et_streetAddress);
                et_streetAddress2 = view.FindViewById<EditText>(Resource.Id.customeroverview_et_streetAddress2);
                et_city = view.FindViewById<EditText>(Resource.Id.customeroverview_et_city);
                et_zipCode = view.FindViewById<EditText>(Resource.Id.customeroverview_et_zipCode);
                et_totalFinanceAmount = view.FindViewById<EditText>(Resource.Id.customeroverview_et_totalFinanceAmount);
                et_PostalCode = view.FindViewById<EditText>(Resource.Id.customeroverview_et_PostalCode);

                tv_streetAddress = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_streetAddress);
                tv_city = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_city);
                tv_state = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_state);
                tv_zipCode = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_zipCode);
                tv_finalAddress = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_finalAddress);
                tv_PlusImage = view.FindViewById<TextView>(Resource.Id.customeroverview_plusImage);
                tv_PostalCode = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_PostalCode);

                tv_SelectedPartnerText = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_SelectedPartnerText);
                tv_CustomerOverview = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_CustomerOverview);
                tv_addTotalFinanceAmount = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_addTotalFinanceAmount);
                tv_SelectedPartner = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_SelectedPartner);
                tv_CustomerName = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_CustomerName);
                tv_TaxRegID = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_TaxRegID_FEIN_UID);
                tv_Address = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_Address);
                tv_errorTotalFinanceAmount = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_errorTotalFinanceAmount);

                tv_AddressHeader = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_AddressHeader);
                tv_HeaderInstallationAddress = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_HeaderInstallationAddress);
                tv_installAddText = view.FindViewById<TextView>(Resource.Id.customeroverview_tv_installAddText);

                ly_installationAddress_enterData = view.FindViewById<LinearLayout>(Resource.Id.customeroverview_ly_installationAddress_enterData);
                ly_installAddress_finalAddShow = view.FindViewById<RelativeLayout>(Resource.Id.customeroverview_ly_installAddress_finalAddShow);
                ly_addDiffAddress_addButton = view.FindViewById<LinearLayout>(Resource.Id.customeroverview_ly_addDiffInstallAdd_addButton);
                lyselectedPartner = view.FindViewById<LinearLayout>(Resource.Id.customeroverview_lyselectedPartner);
                card_PostalCode = view.FindViewById<LinearLayout>(Resource.Id.customeroverview_card_PostalCode);
                card_State = view.FindViewById<LinearLayout>(Resource.Id.customeroverview_card_State);
                card_ZipCode = view.FindViewById<LinearLayout>(Resource.Id.customeroverview_card_ZipCode);
                btn_addDiffAddress = view.FindViewById<Button>(Resource.Id.customeroverview_btn_addDiffAddress);
                btn_cancel = view.FindViewById<Button>(Resource.Id.customeroverview_btn_cancel);
                btn_submit = view.FindViewById<Button>(Resource.Id.customeroverview_btn_submit);

                img_upArrow = view.FindViewById<ImageView>(Resource.Id.customeroverview_img_upArrow_EditData);
                imgDownArrow = view.FindViewById<ImageView>(Resource.Id.customeroverview_img_downArrow_AddErrowIcon);
                btnImgDownArrow_Edit = view.FindViewById<ImageView>(Resource.Id.customeroverview_img_downArrow_FinalAddress);
                btn_editSelectedPartner = view.FindViewById<Button>(Resource.Id.customeroverview_btn_edit_selectedpartner);
                ll_uparrow = view.FindViewById<LinearLayout>(Resource.Id.customeroverview_ly_uparrwow);

                et_StreetAddresslayout = view.FindViewById<TextInputLayout>(Resource.Id.customeroverview_input_streetAddress);
                et_StreetAddress2layout = view.FindViewById<TextInputLayout>(Resource.Id.customeroverview_input_streetAddress2);
                et_Citylayout = view.FindViewById<TextInputLayout>(Resource.Id.customeroverview_input_city);
                et_PostalCodelayout = view.FindViewById<TextInputLayout>(Resource.Id.customeroverview_input_pCode);
                et_ZipCodelayout = view.FindViewById<TextInputLayout>(Resource.Id.customeroverview_input_zipCode);

                spinner_StateList = view.FindViewById<Spinner>(Resource.Id.customeroverview_spinner_State);
                spin_Fam = view.FindViewById<Spinner>(Resource.Id.customeroverview_spin_fam);
                // The three layout keys are read here as well, so Show_Layouts_InstallationAddress
                // has nothing to match until findIds has run.
                strShow_InstallAddressButton = base.Resources.GetString(Resource.String.customeroverview_button);
                strShow_FinalInstallAddress = base.Resources.GetString(Resource.String.customeroverview_finalinstalladdress);
                strShow_EnterInstallAddress = base.Resources.GetString(Resource.String.customeroverview_enterinstalladdress);

                // Used by moveScrollToUp; if it is null, the resulting exception is logged there.
                scroll_view = view.FindViewById<ScrollView>(Resource.Id.scroll_view);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Applies the medium font to the inputs, their hint layouts and the submit and cancel
        /// buttons, and the semibold font to the add-address button.
        /// </summary>
        public void setFonts()
        {
            try
            {
                // The font names are read from string resources and handed to CustomFontMethods.
                string fonts_TextView = GetString(Resource.String.key_samsung_sharpsans_medium_ttf);
                string fonts_AddNewAddress = GetString(Resource.String.key_samsung_sharpsans_semibold_ttf);

                EditText[] editTextboxes = { et_streetAddress, et_streetAddress2, et_city, et_zipCode, et_totalFinanceAmount, et_PostalCode };
                CustomFontMethods.ApplyFonts_EditText(fonts_TextView, editTextboxes);

                TextInputLayout[] editTextInputLayout = { et_StreetAddresslayout, et_StreetAddress2layout, et_Citylayout, et_ZipCodelayout };
                CustomFontMethods.ApplyFonts_TextInputLayout(fonts_TextView, editTextInputLayout);

                // Set Fonts for Button
                Button[] buttons_Cancel_Submit = { btn_submit, btn_cancel };
                CustomFontMethods.ApplyFonts_Button(fonts_TextView, buttons_Cancel_Submit);

                Button[] buttons_AddNewAddress = { btn_addDiffAddress };
                CustomFontMethods.ApplyFonts_Button(fonts_AddNewAddress, buttons_AddNewAddress);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Each text is looked up with a key resource and a default resource string; an exception
        /// stops the remaining lines and is only logged.
        /// </summary>
        private void setLocalization()
        {
            try
            {

                tv_SelectedPartnerText.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_selectedpartner), Resources.GetString(Resource.String.selected_partner));
                tv_CustomerOverview.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_customeroverview), Resources.GetString(Resource.String.customeroverview_key_0));
                btn_addDiffAddress.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customeroverview_key_10), Resources.GetString(Resource.String.customeroverview_add_bill_Install_address));
                tv_addTotalFinanceAmount.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_totalfinanacecost), Resources.GetString(Resource.String.added_total_amount));
                tv_streetAddress.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.pagewise_streetaddress_errormssg), Resources.GetString(Resource.String.error_streetaddress));
                tv_PostalCode.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.pagewisezipcode_errormssg), Resources.GetString(Resource.String.customeroverview_zip));
                tv_state.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.pagewise_state_errormssg), Resources.GetString(Resource.String.error_state));
                tv_zipCode.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.pagewisezipcode_errormssg), Resources.GetString(Resource.String.error_zip));
                tv_city.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.pagewise_city_errormssg), Resources.GetString(Resource.String.error_city));
                // A colon is appended after the localized address header.
                tv_AddressHeader.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_address), Resources.GetString(Resource.String.admin_address)) + " :";
                tv_errorTotalFinanceAmount.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.pagewisetotalfinanceamount_errormssg), Resources.GetString(Resource.String.error_financeamount));
                // The spinner prompt uses the same key and text as the placeholder at index 0 of
                // the state names.
                spinner_StateList.Prompt = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customeroverview_key_4), Resources.GetString(Resource.String.customeroverview_select));
                btn_submit.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_submit), Resources.GetString(Resource.String.submit));
                btn_cancel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_cancel), Resources.GetString(Resource.String.cancel));

                et_StreetAddresslayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_streaddress), Resources.GetString(Resource.String.streetaddress));
                et_StreetAddress2layout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_streetaddress2), Resources.GetString(Resource.String.streetaddress2));
                et_Citylayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_city), Resources.GetString(Resource.String.city));
                et_PostalCodelayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_pcode), Resources.GetString(Resource.String.customeroverview_pcode));
                et_ZipCodelayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_zipcode), Resources.GetString(Resource.String.zipcode));

                tv_HeaderInstallationAddress.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.key_installationaddress), Resources.GetString(Resource.String.installationaddress));
                tv_installAddText.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customeroverview_key_11), Resources.GetString(Resource.String.customeroverview_desc_text));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Exactly one of the three installation layouts is left visible for a recognised key. Any
        /// other key changes nothing.
        /// </summary>
        public void Show_Layouts_InstallationAddress(string strShowLayout)
        {
            if (strShowLayout == strShow_InstallAddressButton)
            {
                ly_addDiffAddress_addButton.Visibility = ViewStates.Visible;
                ly_installationAddress_enterData.Visibility = ViewStates.Gone;
                ly_installAddress_finalAddShow.Visibility = ViewStates.Gone;
            }
            if (strShowLayout == strShow_EnterInstallAddress)
            {
                ly_installationAddress_enterData.Visibility = ViewStates.Visible;
                ly_addDiffAddress_addButton.Visibility = ViewStates.Gone;
                ly_installAddress_finalAddShow.Visibility = ViewStates.Gone;
                // Each time the entry layout opens, the postal, state and zip cards are shown or
                // hidden for the user's country, which decides which fields IsShown reports below.
                creditAppCommonMethods.ShowHide_AddressFields_AsPerCountry(Activity, card_PostalCode, card_State, card_ZipCode);
            }
            if (strShowLayout == strShow_FinalInstallAddress)
            {
                ly_installAddress_finalAddShow.Visibility = ViewStates.Visible;
                ly_addDiffAddress_addButton.Visibility = ViewStates.Gone;
                ly_installationAddress_enterData.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Marks the amount field with the required style only; the error label is left as it is.
        /// </summary>
        private void showAuthenticationError()
        {
            et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.textstyle_css_required);
        }

        /// <summary>
        /// Hides the five address error labels; the amount error label is handled separately.
        /// </summary>
        public void DisableErrorList()
        {
            tv_streetAddress.Visibility = ViewStates.Gone;
            tv_city.Visibility = ViewStates.Gone;
            tv_state.Visibility = ViewStates.Gone;
            tv_zipCode.Visibility = ViewStates.Gone;
            tv_PostalCode.Visibility = ViewStates.Gone;
        }

        public void ShowFinalAddress()
        {
            try
            {
                // strState is cleared on every call, so a hidden spinner leaves no state name in
                // the summary.
                strState = string.Empty;
                // IsShown is true only when the view and all its parents are visible. With the
                // entry layout hidden, the previous strZipOrPostalCode is kept.
                if (et_zipCode.IsShown)
                {
                    // The zip field wins when both are shown; the postal field is read only when
                    // zip is hidden.
                    strZipOrPostalCode = et_zipCode.Text.Trim();
                }
                else if (et_PostalCode.IsShown)
                {
                    strZipOrPostalCode = et_PostalCode.Text.Trim();
                }

                if (spinner_StateList.IsShown)
                {
                    strState = spinner_StateList.SelectedItemPosition != 0 ? spinner_StateList.SelectedItem.ToString() : string.Empty;
                }


                //we are getting blank value in strZipOrPostalCode, as in britain we dont have fields "ZIP Code" or "Postal Code" 
                string[] listArr = new string[] { et_streetAddress.Text, et_streetAddress2.Text, et_city.Text, strState, strZipOrPostalCode };
                // GetFinalAddress joins the five parts in that order; the result decides which
                // layout is shown next.
                FinalAddress = validation.GetFinalAddress(listArr);
                tv_finalAddress.Text = FinalAddress;

                // An empty result sends the user back to the "add address" button instead of a
                // blank summary.
                if (string.IsNullOrEmpty(FinalAddress))
                {
                    Show_Layouts_InstallationAddress(strShow_InstallAddressButton);
                }
                else
                {
                    Show_Layouts_InstallationAddress(strShow_FinalInstallAddress);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        public void CheckInstallationAddress()
        {
            try
            {
                Address CustomerInstallAddress = new Address();
                CustomerInstallAddress = CreditAppCommon.pPAddress;

                // show final address (in all cases forupdating, coming back from next page like contact page)
                if (CustomerInstallAddress != null && !string.IsNullOrEmpty(CustomerInstallAddress.AddressLine1) && !string.IsNullOrEmpty(CustomerInstallAddress.City) && !string.IsNullOrEmpty(CustomerInstallAddress.StateCode) && !string.IsNullOrEmpty(CustomerInstallAddress.PostalCode))
                {
                    et_streetAddress.Text = CustomerInstallAddress.AddressLine1;
                    et_streetAddress2.Text = CustomerInstallAddress.AddressLine2;
                    et_city.Text = CustomerInstallAddress.City;

                    // IsShown is false while the entry layout is hidden, so then neither postal
                    // field nor strZipOrPostalCode is filled from the saved address.
                    if (et_zipCode.IsShown)
                    {
                        et_zipCode.Text = CustomerInstallAddress.PostalCode;
                        strZipOrPostalCode = et_zipCode.Text;
                    }
                    else if (et_PostalCode.IsShown)
                    {
                        et_PostalCode.Text = CustomerInstallAddress.PostalCode;
                        strZipOrPostalCode = et_PostalCode.Text;
                    }

                    if (spinner_StateList.IsShown)
                    {
                        // GetPosition returns -1 when the code is not in the list.
                        int spinnerPosition = stateCode_adapter.GetPosition(CustomerInstallAddress.StateCode);
                        spinner_StateList.SetSelection(spinnerPosition);
                        strState = spinner_StateList.SelectedItemPosition != 0 ? spinner_StateList.SelectedItem.ToString() : string.Empty;
                    }
                    tv_finalAddress.Text = et_streetAddress.Text + ", " + et_streetAddress2.Text + ", " + et_city.Text + ", " + strState + "," + strZipOrPostalCode;

                    Show_Layouts_InstallationAddress(strShow_FinalInstallAddress);
                }
                else
                {
                    // Without a complete saved address the page shows only the add-address button.
                    Show_Layouts_InstallationAddress(strShow_InstallAddressButton);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Puts the country currency symbol in front of a zero amount to form the hint of the
        /// amount field.
        /// </summary>
        public void SetCountryBasedCurrencySymbol()
        {
            // This is culture-formatted zero, shown with the country's currency symbol as the
            // amount hint.
            decimal dTotalFinanceAmount = UtilMethods.Convert_ToDecimal_CultureValue("0.00");
            // The decimal is turned into text with the current culture, so the separator follows
            // the device locale.
            et_totalFinanceAmount.Hint = UtilMethods.GetCountryBasedCurrencySymbol() + dTotalFinanceAmount.ToString();
        }

        /// <summary>
        /// Scrolls the page to the top; any exception is only logged.
        /// </summary>
        public void moveScrollToUp()
        {
            try
            {
                // Posted to the view queue so the scroll runs after layout; scrolling right away
                // could act on old content height.
                scroll_view.Post(() => {
                    // move to top
                    scroll_view.FullScroll(FocusSearchDirection.Up);
                });             
                
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

    }
}
