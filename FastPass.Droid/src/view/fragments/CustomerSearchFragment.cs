using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using FastPass.Models;
using Android.Views.InputMethods;
using Android.Content;
using Android.Support.V7.App;
using System.Net;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using SearchView = Android.Widget.SearchView;
using static FastPass.Droid.androidutils.UtilMethods;
using FastPass.Droid.view.fragments;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// A support-library fragment hosted in a pager. Several of its views and keys are static, so
    /// they are shared by every instance and hold whatever the most recently created view assigned.
    /// </summary>
    public class CustomerSearchFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Set from a resource string in OnCreateView and used as the tag for every
        /// AppLoggerDroid.GetEvent call in this class; it stays null until a view has been created.
        /// </summary>
        public static string TAG = null;
        View view;

        /// <summary>
        /// Replaced with a new instance inside SubmitCreditPP, so after a credit submit this field
        /// points at the bar created for the context passed there.
        /// </summary>
        HPProgressBar hpProgressBar;
        CommonErrorMessages commonErrorMessages = null;
        /// <summary>
        /// Holds the latest search result; it is written by the search handler, the Submit handler
        /// and Returnresponse, so each of them overwrites the others' result.
        /// </summary>
        CustomerSearchResponse customerSearchResponse;

        //LinearLayout

        public static LinearLayout ly_addCustomer, ly_customerSearch, lyselectedPartner, ly_CustomerDelails_Main;

        /// <summary>
        /// Layout key for the customer details panel, read from a resource in
        /// GetElementIDs_CustomerSearch and compared by value in Show_Layouts.
        /// </summary>
        static string strShow_CustomerDetails;
        /// <summary>
        /// Layout key for the recycler list of possible matches that Submit shows when the matching
        /// search returns at least one customer.
        /// </summary>
        static string strShow_CustomerMatches;
        // for both fragment
        public static string svText;
        /// <summary>
        /// Keys passed to Show_Layouts (the first two) and to Show_Layouts_InstallationAddress (the
        /// last three); each is filled from a resource string, and panels are chosen by string
        /// equality with them.
        /// </summary>
        public static string strShow_CustomerSearch, strShow_AddNewCustomer, strShow_InstallAddressButton, strShow_FinalInstallAddress, strShow_EnterInstallAddress;
        /// <summary>
        /// strZipOrPostalCode belongs to the installation address and strZipOrPostalCode1 to the
        /// main customer address; SubmitCreditPP reads both, so they must be filled by
        /// ShowFinalAddress and InstallationAddressValidationResponse before it runs.
        /// </summary>
        string strZipOrPostalCode, strZipOrPostalCode1 = string.Empty, FinalAddress = string.Empty;
        /// <summary>
        /// strState is the installation state name shown in the summary text, strStateCode the code
        /// picked for the main address, and strAddStateCode the code picked for the installation
        /// address.
        /// </summary>
        string strState, strStateCode, strAddStateCode;
        //CustomerSearch Fragment
        public static SearchView sv_SearchCust;
        /// <summary>
        /// Static so other code can reach the result list; it is hidden whenever the search mode
        /// changes or the fragment becomes visible again.
        /// </summary>
        public static ListView lv_SearchCust;
        /// <summary>
        /// Holds state codes in the same order as the state names in hpadapter_stateList, both with
        /// a header at index 0, so a spinner position maps straight to its code.
        /// </summary>
        ArrayAdapter stateCode_adapter;
        HPSpinnerAdapter hpadapter_stateList;

        TextView tv_CustSearchSelectedPartner, tv_CustSearchSelectedPartnerText, tv_msgNoResults, btn_AddCust,tv_addNewCustomer,tv_txtOr;
        Button btn_editSelectedPartner;
        Spinner spinner_StateList, addSpinner_State, spin_Fam;
        string strUid;
        /// <summary>
        /// The search type value sent with each customer search: the name type by default, or the
        /// UID type when the tax-ID radio button is checked.
        /// </summary>
        string strsearchtype;
        string searchText;
        RadioButton rd_CustomerName, rd_CustomerUid;

        /// <summary>
        /// Rebuilt on every search that returns results; lv_ItemClick reads the tapped entry from
        /// it.
        /// </summary>
        CustomArrayAdapter_Custsearch Custom_adapter;

        //AddCustomer Fragment

        EditText et_taxRegId, et_customerName, et_streetAddress, et_city, et_zipCode, et_totalFinanceAmount,
            et_PostalCode, et_StreetAddress2;

        TextView tv_TaxRegId, tv_customerName, tv_streetAddress, tv_city, tv_state, tv_zipCode, tv_PostalCode,
            tv_addTotalFinanceAmount, tv_errorTotalFinanceAmount, tv_HeaderInstallationAddress, tv_installAddText, tv_regIdMandatorySymbol, tv_StreetAddress2;

        EditText et_addStreetAddress, et_addStreetAddress2, et_addCity, et_addZipCode, et_AddPostalCode;

        TextView tv_addStreetAddress, tv_addCity, tv_addState, tv_addZipCode, tv_FinalAddress, tv_AddPostalCode;

        Button btn_cancel, btn_submit, btn_addDiffAddress, tv_plusImage, btn_NoMatch;

        ImageView img_upArrow, imgDownArrow, btnImgDownArrow_Edit, img;

        /// <summary>
        /// etArray and tvArray are reused as scratch pairs: each EditText at index i is matched
        /// with the error TextView at the same index, both in ClearText and in validation.validate.
        /// </summary>
        EditText[] etArray;
        TextView[] tvArray;
        /// <summary>
        /// spinArray and spintvArray pair each state spinner with its error label for
        /// validation.validate, in the same index-aligned way as etArray and tvArray.
        /// </summary>
        Spinner[] spinArray;
        TextView[] spintvArray;

        LinearLayout ly_installationAddress_enterData,
            ly_addDiffAddress_addButton, ll_imgUpArrow, ly_installAddress_finalAddShow,
            card_PostalCode, card_State, card_ZipCode, innerCard_PostalCode, innerCard_State, innerCard_ZipCode;

        /// <summary>
        /// Starts false so that the first ItemSelected, which the spinner raises when it is first
        /// laid out or reset, does not show a state error before the user has chosen anything.
        /// </summary>
        bool status_spinnerStateSelected = false;
        /// <summary>
        /// The same first-event guard as status_spinnerStateSelected, for the installation-address
        /// state spinner.
        /// </summary>
        bool status_spinnerAddStateSelected = false;
        /// <summary>
        /// Skips validation for the first AfterTextChanged on the amount field, so text set in code
        /// (a prefill or a clear) does not show the empty-amount error.
        /// </summary>
        bool Status_TotalFinanceTextChanged = false;
        ValidationAll validation = new ValidationAll();

        CreditApplicationService customerService = new CreditApplicationService();
        /// <summary>
        /// Static so the amount typed at Submit is still there when SubmitCreditPP runs later from
        /// the No Match button; it is converted to decimal there.
        /// </summary>
        static string strTotalFinaceAmount = string.Empty;
        /// <summary>
        /// The selected Fam list item captured at Submit (empty when the placeholder at position 0
        /// is selected), then passed through GetFamId in SubmitCreditPP.
        /// </summary>
        static string ExistingFamId = string.Empty;
        CustomerOverviewSubmitResponse customerOverviewSubmitResponse = new CustomerOverviewSubmitResponse();
        CreditAppCommonMethods creditAppCommonMethods = new CreditAppCommonMethods();

        //CustomerSearch_Details_Layout.
        public static LinearLayout recyclerLayout, ly_CustomerMatches;
        /// <summary>
        /// Shows the possible customer matches; its layout manager is attached in
        /// findAddCustomerIds, and its adapter is replaced on each Submit that finds matches.
        /// </summary>
        private RecyclerView mRecycleView;
        private RecyclerView.LayoutManager mLayoutManager;
        private CustomerAddressRecyclerViewAdapter customerAddressRecyclerViewAdapter;

        CustomerOverviewSubmitRequest customerOverviewSubmitRequest = new CustomerOverviewSubmitRequest();
        ConfigSettingsResponse configSettingsResponce = new ConfigSettingsResponse();
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        GetStateListResponse getStateListResponse = new GetStateListResponse();

        /// <summary>
        /// Filled from the stored user profile in several places (Submit, SubmitCreditPP,
        /// Returnresponse, AddCustomer_ClicktoNavigate), and compared against country-name
        /// resources to pick address rules.
        /// </summary>
        string strCountryCode;
        string strUserId;
        string strUsername;
        /// <summary>
        /// The tax-ID label from the first CountryTaxidDetails entry; GetConfigResponse falls back
        /// to a resource label when it is empty, and it is used as the radio text, hint and error
        /// suffix.
        /// </summary>
        string strLabel_TaxRegID;
        /// <summary>
        /// The CountryTaxIDRequired value; when the mandatory resource string contains it, the
        /// tax-ID field shows a mandatory marker and is included in validation.
        /// </summary>
        string TaxIdmandatory;
        /// <summary>
        /// The message placed into tv_TaxRegId. It is built in CheckTaxId_IsMandatory_SetTaxIdLabel
        /// as an invalid-ID resource plus a space plus the tax-ID label.
        /// </summary>
        string errorTaxRegID;

        TextInputLayout et_taxRegIdlayout, et_CustomerNamelayout, et_StreetAddresslayout, et_Citylayout, et_PostalCodelayout,
            et_ZipCodelayout;

        TextInputLayout et_StreetAddresslayout2;
        TextInputLayout et_AddStreetAddresslayout, et_AddStreetAddress2layout, et_AddCitylayout, et_AddPostalCodelayout,
            et_AddZipCodelayout;


        TextView tv_CustomerMatchesHeader;

        ScrollView scroll_AddCustomer;

        /// <summary>
        /// Set true just before AddCustomer_ClicktoNavigate clears the tax-ID field, so that one
        /// AfterTextChanged skips validation; the handler sets it back to false every time it runs.
        /// </summary>
        bool IsScrollUp;

        /// <summary>
        /// Restarts the app timer as soon as the fragment is created.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        /// <summary>
        /// Builds the view and wires every handler. The order matters: the views and layout keys
        /// must be found before handlers or arrays use them, and the tax-ID label must be loaded
        /// before the radio button texts and hints are set.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                
                // TAG is static, so every instance writes the same resource value into it here.
                TAG = Resources.GetString(Resource.String.fragment_CustomerSearch);
                Log.Debug(Resources.GetString(Resource.String.Global_Label_Message), Resources.GetString(Resource.String.Global_Label_Message));
                view = inflater.Inflate(Resource.Layout.CustomerSearch, container, false);
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;

                // Must run first: it assigns the search views and the layout key strings that the
                // handlers below and Show_Layouts compare against.
                GetElementIDs_CustomerSearch();
                // Loads strLabel_TaxRegID and TaxIdmandatory, which the UID radio handler and
                // setLocalization read later.
                GetConfigResponse();
                lv_SearchCust.ItemClick += lv_ItemClick;
                btn_AddCust.Click += AddCustomer_ClicktoNavigate;
                img.Click += AddCustomer_ClicktoNavigate;
                btn_editSelectedPartner.Click += SelectedPartner_ClicktoNavigate;

                // Each keystroke swaps in a new token source, so only the newest pending delay can
                // finish; the lambdas capture this local variable by reference.
                CancellationTokenSource throttleCts = new CancellationTokenSource();
                sv_SearchCust.Focusable = false;
                sv_SearchCust.QueryTextChange += (s, e) =>
                {
                    // A query that starts with a space is wiped, so a search can never begin with
                    // whitespace; clearing the query raises this handler again, with empty text.
                    if (e.NewText.Length > 0 && e.NewText.StartsWith(" ", StringComparison.Ordinal))
                    {
                        sv_SearchCust.SetQuery("", false);
                    }
                    // Only name searches run on each keystroke; UID searches wait for an explicit
                    // submit (see QueryTextSubmit).
                    if (rd_CustomerName.Checked == true)
                    {
                        // Cancels the delay started by the previous keystroke. Example: typing
                        // "a", "b", "c" within one second cancels the first two delays, so only
                        // the search for "abc" runs, one second after the last key.
                        Interlocked.Exchange(ref throttleCts, new CancellationTokenSource()).Cancel();
                        // OnlyOnRanToCompletion keeps cancelled delays from running the search,
                        // and the scheduler from the current synchronization context brings the
                        // continuation back to the UI thread so it can touch views.
                        Task.Delay(TimeSpan.FromMilliseconds(1000), throttleCts.Token)
                                 .ContinueWith(delegate { if (UtilMethods.IsNetworkAvailable(Activity)) { SearchCustomer_TextChange(s, e, null); }
                                else { commonErrorMessages.ShowErrorAlertDialog(Activity, GetLocalizationString(Resources.GetString(Resource.String.Networkproblem_label_message), Resources.GetString(Resource.String.networkproblem_messages)), false); } },
                          CancellationToken.None,
                          TaskContinuationOptions.OnlyOnRanToCompletion,
                          TaskScheduler.FromCurrentSynchronizationContext());

                    }

                };


                // In UID mode the search runs only when the user submits the query, and the
                // network is checked first.
                sv_SearchCust.QueryTextSubmit += (s, e) =>
                {
                    if (rd_CustomerUid.Checked == true)
                    {
                        if (UtilMethods.IsNetworkAvailable(Activity))
                        {
                            // Passing null for the text-change args tells
                            // SearchCustomer_TextChange to read the query from the submit args
                            // instead.
                            SearchCustomer_TextChange(s, null, e);
                        }
                        else { commonErrorMessages.ShowErrorAlertDialog(Activity, GetLocalizationString(Resources.GetString(Resource.String.Networkproblem_label_message), Resources.GetString(Resource.String.networkproblem_messages)), false); }
                    }
                };
                // Switching to name mode changes the hint, clears the query and hides old results,
                // so results from the other mode never stay on screen.
                rd_CustomerName.Click += (s, e) =>
                {
                    sv_SearchCust.SetQueryHint(GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_NameAddress_Txtlabel), Resources.GetString(Resource.String.customerSearch_NameAddress_label)));
                    sv_SearchCust.SetQuery("", false);
                    lv_SearchCust.Visibility = ViewStates.Gone;
                };
                // The UID hint is the label loaded from configuration by GetConfigResponse.
                rd_CustomerUid.Click += (s, e) =>
                {
                    sv_SearchCust.SetQueryHint(strLabel_TaxRegID);
                    sv_SearchCust.SetQuery("", false);
                    lv_SearchCust.Visibility = ViewStates.Gone;
                };
                // Finds the add-customer views; it must come before the arrays and handlers below,
                // which would otherwise capture null references.
                findAddCustomerIds();

                etArray = new EditText[] { et_taxRegId, et_customerName, et_streetAddress, et_city, et_zipCode, et_PostalCode, et_StreetAddress2 };
                tvArray = new TextView[] { tv_TaxRegId, tv_customerName, tv_streetAddress, tv_city, tv_zipCode, tv_PostalCode, tv_StreetAddress2 };

                // The tax-ID check is skipped exactly once after AddCustomer_ClicktoNavigate
                // clears the field in code, so an empty field does not show an error straight
                // away.
                et_taxRegId.AfterTextChanged += (s, e) =>
                {
                    if (IsScrollUp == false)
                    {
                        validation.validateUserInput(et_taxRegId, tv_TaxRegId, null, null);

                    }
                    IsScrollUp = false;
                };
                et_customerName.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_customerName, tv_customerName, null, null);
                };
                et_streetAddress.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_streetAddress, tv_streetAddress, null, null);
                };
                et_city.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_city, tv_city, null, null);
                };

                et_zipCode.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_zipCode, tv_zipCode, null, null);
                };

                et_PostalCode.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_PostalCode, tv_PostalCode, null, null);
                };

                // Empty text shows the bordered background and error label; any other text is
                // passed through CheckValidationForDecimal_QQ and clears the error, except on the
                // very first change (see Status_TotalFinanceTextChanged).
                et_totalFinanceAmount.AfterTextChanged += (s, e) =>
                {

                    if (Status_TotalFinanceTextChanged)
                    {
                        if (string.IsNullOrEmpty(et_totalFinanceAmount.Text))
                        {
                            et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.customerCircularBorder);
                            tv_errorTotalFinanceAmount.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            UtilMethods.CheckValidationForDecimal_QQ(et_totalFinanceAmount.Text, et_totalFinanceAmount, "Yes");
                            et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.editText_background);
                            tv_errorTotalFinanceAmount.Visibility = ViewStates.Gone;
                        }
                    }
                    // Set on every call, so only the first change after the flag was reset goes
                    // unvalidated.
                    Status_TotalFinanceTextChanged = true;
                };
                // Sets the amount field's starting look: normal background and no error label.
                et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.editText_background);
                tv_errorTotalFinanceAmount.Visibility = ViewStates.Gone;
                // Position 0 is the localized header inserted by FillStateList, so it selects no
                // code. Any other position reads the code at the same index in stateCode_adapter.
                spinner_StateList.ItemSelected += (sender, args) =>
                {
                    if (status_spinnerStateSelected)
                    {
                        validation.validateUserInput(null, null, spinner_StateList, tv_state);
                    }
                    if (args.Position != 0)
                    {
                        // Example: the third real state sits at position 3, and
                        // stateCode_adapter.GetItem(3) returns StateList[2].StateCode, because
                        // both lists were shifted by one header entry.
                        strStateCode = stateCode_adapter.GetItem(args.Position).ToString();

                        // Shared so SubmitCreditPP can fill in a state code for a matched customer
                        // whose address has none.
                        CreditAppCommon.CustomerEnterStateCode = strStateCode;
                    }
                    status_spinnerStateSelected = true;
                };


                // Mirrors the main state spinner for the installation address and uses the same
                // code adapter, so both spinners must be bound to the same state list.
                addSpinner_State.ItemSelected += (sender, args) =>
                {
                    if (status_spinnerAddStateSelected)
                    {
                        validation.validateUserInput(null, null, addSpinner_State, tv_addState);
                    }
                    if (args.Position != 0)
                    {

                        // Becomes the installation address StateCode in SubmitCreditPP; position 0
                        // leaves the earlier value in place.
                        strAddStateCode = stateCode_adapter.GetItem(args.Position).ToString();
                    }
                    status_spinnerAddStateSelected = true;
                };
                et_PostalCode.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_PostalCode, tv_PostalCode, null, null);
                };
                et_addStreetAddress.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_addStreetAddress, tv_addStreetAddress, null, null);
                };
                et_addCity.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_addCity, tv_addCity, null, null);
                };

                et_addZipCode.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_addZipCode, tv_addZipCode, null, null);
                };

                et_AddPostalCode.AfterTextChanged += (s, e) =>
                {
                    validation.validateUserInput(et_AddPostalCode, tv_AddPostalCode, null, null);
                };


                // The async Submit path works in this order: check the network, check the tax-ID
                // length for Canada, check the amount, validate the addresses, check the required
                // lists, search for matching customers, then either show the matches or submit the
                // credit request directly.
                btn_submit.Click += async (a, b) =>
                {
                    try
                    {
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.fragment_Customer_submitButton));
                        if (UtilMethods.IsNetworkAvailable(Activity))
                        {
                            hpProgressBar.ShowProgress(Activity, "", false);
                            // The amount and Fam ID are copied into static fields here, because
                            // SubmitCreditPP may run later from the No Match button and reads them
                            // from there.
                            strTotalFinaceAmount = et_totalFinanceAmount.Text;
                            ExistingFamId = spin_Fam.SelectedItemPosition > 0 ? spin_Fam.SelectedItem.ToString() : "";

                            // aa tracks whether the tax-ID length check passed; it stays true for
                            // any country other than Canada.
                            bool aa = true;
                            configSettingsResponce = UtilMethods.GetConfigSettingsFromDevice();
                            if (configSettingsResponce.ConfigurationDataset.UserProfile != null)
                            {
                                strCountryCode = configSettingsResponce.ConfigurationDataset.UserProfile.UserCountryCode;
                            }

                            if (strCountryCode == Resources.GetString(Resource.String.Canada_Global_Name))
                            {
                                // For Canada the tax ID must have exactly the configured length;
                                // otherwise the localized message is shown and the rest of Submit
                                // is skipped.
                                if (et_taxRegId.Text.Length == Resources.GetInteger(Resource.Integer.cust_add_taxRegId_length))
                                {
                                    aa = true;
                                    tv_TaxRegId.Visibility = ViewStates.Gone;
                                    tv_TaxRegId.Text = errorTaxRegID;
                                }
                                else
                                {
                                    aa = false;
                                    tv_TaxRegId.Visibility = ViewStates.Visible;
                                    tv_TaxRegId.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerOverview_Validation_messages_7), Resources.GetString(Resource.String.Validation_message_4));

                                    hpProgressBar.DismissProgres();
                                }
                            }
                            else
                            {
                                aa = true;
                            }

                            if (true == aa)
                            {
                                var TotalFinance_errorMessage = string.Empty;
                                // TotalFinance_errorMessage is set to the
                                // validation_submit_customer resource only when an amount is
                                // present. SubmitCreditPP compares against that same resource to
                                // decide which result dialog to show.
                                bool status_totalFinanceAmount = !string.IsNullOrEmpty(et_totalFinanceAmount.Text);
                                if (status_totalFinanceAmount)
                                {
                                    et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.editText_background);

                                    TotalFinance_errorMessage = Resources.GetString(Resource.String.validation_submit_customer);
                                }
                                else
                                {
                                    et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.customerCircularBorder);
                                    tv_errorTotalFinanceAmount.Visibility = ViewStates.Visible;
                                }


                                // Runs after the amount check, so field errors and the API zip
                                // check can be shown even when the amount is missing; the amount
                                // is still needed before continuing.
                                bool InstallationAddressValidation = await InstallationAddressValidationResponse();
                                if (InstallationAddressValidation == true && status_totalFinanceAmount == true && !string.IsNullOrEmpty(TotalFinance_errorMessage))
                                {
                                    // Copies the installation address into
                                    // CreditAppCommon.pPAddress before the matching search.
                                    InstallationAddressSubmit();
                                    // When the rep, state list or Fam list check fails, Submit
                                    // stops with a support error dialog whose OK action goes
                                    // elsewhere.
                                    bool CheckExist = creditAppCommonMethods.CheckExist_RepId_StateList_FamList(Activity, strCountryCode);
                                    if (CheckExist)
                                    {
                                        // Empties the shared match list, so SubmitCreditPP builds
                                        // the name, tax ID and address from the form unless that
                                        // list is filled before it runs.
                                        CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType = new List<SearchCustByCustNameOrTaxIDResponseDetailType>();

                                        // Outside the US, when no state was picked, the trimmed
                                        // city text is used as the state code. Example: an empty
                                        // strStateCode and city " Springfield " give StateISO2Code
                                        // "Springfield".
                                        if (string.IsNullOrEmpty(strStateCode) && !Resources.GetString(Resource.String.US_Global_Name).CaseInsensitiveContains(strCountryCode))
                                        {
                                            CreditAppCommon.CustomerEnterStateCode = et_city.Text.Trim();
                                            strStateCode = et_city.Text.Trim();
                                        }
                                        // For the UK the state code is always the fixed resource
                                        // value, and an empty postal code becomes "0".
                                        if (Resources.GetString(Resource.String.UK_Global_Name).CaseInsensitiveContains(strCountryCode))
                                        {
                                            strStateCode = Resources.GetString(Resource.String.UK_StateCode_Global_Value);
                                            strZipOrPostalCode1 = string.IsNullOrEmpty(strZipOrPostalCode1) ? "0" : strZipOrPostalCode1.Trim();
                                        }


                                        // The address is sent with the name search so the service
                                        // can match on it; empty state, postal and country values
                                        // become "".
                                        var customerAddress = new CustomerAddress()
                                        {
                                            AddressLine1 = et_streetAddress.Text.Trim(),
                                            AddressLine2 = et_StreetAddress2.Text.Trim(),
                                            City = et_city.Text.Trim(),
                                            StateISO2Code = string.IsNullOrEmpty(strStateCode) ? "" : strStateCode.Trim(),
                                            PostalCode = string.IsNullOrEmpty(strZipOrPostalCode1) ? "" : strZipOrPostalCode1.Trim(),
                                            CountryCodeIso2 = string.IsNullOrEmpty(strCountryCode) ? "" : strCountryCode.Trim(),
                                            TaxState = string.IsNullOrEmpty(strStateCode) ? "" : strStateCode.Trim(),
                                        };

                                        searchText = et_customerName.Text.Trim();
                                        strsearchtype = strsearchtype = Resources.GetString(Resource.String.searchType_QQ);

                                        // Searches with the entered customer name and address,
                                        // using the current strUid.
                                        customerSearchResponse = await creditAppCommonMethods.Returnresponse_CustomerSearch(
                                            Activity, searchText, strsearchtype, strUid, customerAddress);

                                        if (customerSearchResponse != null)
                                        {
                                            if (customerSearchResponse.SearchCustByCustNameOrTaxIDResponseDetails != null)
                                            {
                                                // One or more matches fill the recycler and show the
                                                // matches panel, where the user can pick one or
                                                // press No Match. Zero matches go straight to the
                                                // credit submit.
                                                if (customerSearchResponse.SearchCustByCustNameOrTaxIDResponseDetails.Count > 0)
                                                {
                                                    customerAddressRecyclerViewAdapter = new CustomerAddressRecyclerViewAdapter(customerSearchResponse.SearchCustByCustNameOrTaxIDResponseDetails.ToArray(), Activity);
                                                    mRecycleView.SetAdapter(customerAddressRecyclerViewAdapter);
                                                    Show_Layouts(strShow_CustomerMatches);

                                                    hpProgressBar.DismissProgres();

                                                }
                                                else
                                                {
                                                    hpProgressBar.DismissProgres();
                                                    // Called with IsExistingcustomer true, which sets
                                                    // Existingcustomer in the request to the
                                                    // isExist_Yes_QQ resource.
                                                    SubmitCreditPP(TotalFinance_errorMessage, Activity, true);
                                                }

                                            }
                                            else
                                            {
                                                // A response without a details list only closes the
                                                // progress bar; no message is shown.
                                                hpProgressBar.DismissProgres();
                                            }

                                        }
                                        else
                                        {
                                            hpProgressBar.DismissProgres();
                                            commonErrorMessages
                                            .ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(
                                            Resources.GetString(Resource.String.ErrorOccurred_label_message),
                                            Resources.GetString(Resource.String.failedToGetResponse)), false);

                                        }
                                    }
                                    else
                                    {
                                        hpProgressBar.DismissProgres();
                                        string errorMessage_submit = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Support_Message), Resources.GetString(Resource.String.error_occured_msg));
                                        commonErrorMessages.ShowErrorAlertDialog_GotoOK(Activity, errorMessage_submit, false);
                                    }
                                }
                                else
                                {
                                    hpProgressBar.DismissProgres();
                                }

                            }
                        }
                        else
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Networkproblem_label_message), Resources.GetString(Resource.String.networkproblem_messages)), false);
                        }
                    }
                    catch (Exception ex)
                    {
                        
                        hpProgressBar.DismissProgres();
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // The add button and the plus sign both open the installation address entry form.
                btn_addDiffAddress.Click += (s, e) =>
                {
                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                };
                tv_plusImage.Click += (s, e) =>
                {
                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                };

                imgDownArrow.Click += (s, e) =>
                {
                    // Clears the installation state code and zip before reopening the form, so
                    // values from the earlier address do not carry over if the new entry leaves
                    // them empty.
                    strAddStateCode = strZipOrPostalCode = string.Empty;
                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);

                };
                // Editing from the summary reopens the form and hides any old installation-address
                // errors.
                btnImgDownArrow_Edit.Click += (s, e) =>
                {
                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                    DisableErrorList();
                };
                // Collapsing the form builds the one-line summary (or brings back the add button
                // when everything is empty) and scrolls the add-customer panel to the top.
                img_upArrow.Click += (s, e) =>
                {
                    ShowFinalAddress();
                    moveScrollToUp();
                };
                ll_imgUpArrow.Click += (s, e) =>
                {
                    ShowFinalAddress();
                    moveScrollToUp();
                };

                // Resets the first-event flags before ResetLayout moves the spinners back to
                // position 0, so any ItemSelected raised by that reset shows no state error.
                btn_cancel.Click += (s, e) =>
                {
                    try
                    {
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.fragement_Customer_cancelButton));

                        status_spinnerStateSelected = false;
                        status_spinnerAddStateSelected = false;
                        ResetLayout();
                        Show_Layouts(strShow_CustomerSearch);
                        // Puts the pager title back to the customer search header.
                        CreditAppPagerFragment.title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_Header), Resources.GetString(Resource.String.fragment_CustomerSearch));

                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // Submits the credit request without choosing a match, using the amount and Fam ID
                // saved by the last Submit.
                btn_NoMatch.Click += (s, e) =>
                {
                    try
                    {
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.fragement_Customer_cancelButton));
                        // Uses the same resource text that SubmitCreditPP checks for, so the
                        // standard success or error handling applies.
                        var TotalFinance_errorMessage = Resources.GetString(Resource.String.validation_submit_customer);

                        SubmitCreditPP(TotalFinance_errorMessage, Activity, true);

                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                };

                // Must run before setLocalization, which reads strLabel_TaxRegID and
                // errorTaxRegID.
                CheckTaxId_IsMandatory_SetTaxIdLabel();
                setFonts();
                setLocalization();
                SetCountryBasedCurrencySymbol();
                Show_Layouts(strShow_CustomerSearch);
                // Prefills the amount from the quick-quote flow only when SetQQApplyCredit is on;
                // otherwise the field is set to empty.
                if (!string.IsNullOrEmpty(CreditAppCommon.QQApplyCredit_TotalFinanceAmount))
                {
                    et_totalFinanceAmount.Text = CreditAppCommon.SetQQApplyCredit ? CreditAppCommon.QQApplyCredit_TotalFinanceAmount : "";
                }
                HideKeyboard();
                UtilMethods.ResetTimer(Activity);
                return view;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                // Any exception while building the view is logged and the fragment returns no
                // view.
                return null;
            }
        }
        /// <summary>
        /// Builds and sends the credit request (async void, so callers cannot await it or see its
        /// errors). It takes the name, tax ID and address from the first shared matched customer
        /// when there is one, and from the form otherwise. The amount and Fam ID come from the
        /// static fields saved at Submit.
        /// </summary>
        public async void SubmitCreditPP(string TotalFinance_errorMessage, Context context, bool IsExistingcustomer = false)
        {
            try
            {
                // When called from the matches panel, it switches back to the add-customer panel
                // first.
                if (ly_CustomerMatches.Visibility == ViewStates.Visible)
                {
                    Show_Layouts(strShow_AddNewCustomer);
                }

                // A new progress bar bound to the given context, because this method is called
                // with Activity from several handlers.
                hpProgressBar = new HPProgressBar(context);
                commonErrorMessages = CommonErrorMessages.Instance;
                var _progressDialog_Message = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.creditCheckingStatus_label_message), context.Resources.GetString(Resource.String.CreditCheckingStatus_Message));
                hpProgressBar.ShowProgress((Android.App.Activity)context, _progressDialog_Message, false);

                string totalFinaceAmount_Currency = string.Empty;
                string repName = string.Empty;

                RepresentativeInfo representativeInfo = new RepresentativeInfo();

                // An empty amount gives zero. Otherwise Convert.ToDecimal parses the text with the
                // current culture; text that cannot be parsed throws, and the catch block below
                // handles it.
                decimal total_finence = default(decimal);
                if (!string.IsNullOrEmpty(strTotalFinaceAmount))
                {
                    total_finence = Convert.ToDecimal(strTotalFinaceAmount);
                }

                // Passes the saved Fam ID through the shared helper before it goes into
                // RepresentativeInfo.
                ExistingFamId = creditAppCommonMethods.GetFamId(context, ExistingFamId);
                configSettingsResponce = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponce != null)
                {
                    // The transaction detail comes from the stored config, and its
                    // PartnerSupplierId is then set from the user profile.
                    transactionDetail = configSettingsResponce.TransactionDetail;
                    sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                    if (configSettingsResponce.ConfigurationDataset != null)
                    {
                        if (configSettingsResponce.ConfigurationDataset.UserProfile != null)
                        {
                            UserProfile user = configSettingsResponce.ConfigurationDataset.UserProfile;
                            strCountryCode = user.UserCountryCode;
                            transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerSupplierId(context, user);
                            representativeInfo = new RepresentativeInfo()
                            {
                                ExistingFamID = ExistingFamId
                            };
                            // Only the first partner's first rep is used; without reps,
                            // PartnerRepID is left unset.
                            if (CreditAppCommon.partnerDetails[0].PartnerREP != null)
                            {
                                if (CreditAppCommon.partnerDetails[0].PartnerREP.Count > 0)
                                {
                                    representativeInfo.PartnerRepID = CreditAppCommon.partnerDetails[0].PartnerREP[0].REPID;
                                }
                            }
                        }

                        if (configSettingsResponce.ConfigurationDataset.Pricing != null)
                        {
                            // The request currency is the configured user currency, trimmed;
                            // without pricing data it stays empty.
                            totalFinaceAmount_Currency = configSettingsResponce.ConfigurationDataset.Pricing.UserCurrencyCode.Trim();
                        }
                    }
                }


                Address address = new Address();
                string taxState = string.Empty;

                // When there is a matched customer, its stored address is used. The same state and
                // UK postal defaults are applied to that stored object in place.
                if (CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType != null && CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType.Count > 0)
                {
                    var modifiedCustomer = CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType[0].Address;


                    // A matched address with no state outside the US gets the state code saved by
                    // the state spinner handler, or the city set by Submit.
                    if (string.IsNullOrEmpty(modifiedCustomer.StateISO2Code) && !context.Resources.GetString(Resource.String.US_Global_Name).CaseInsensitiveContains(strCountryCode))
                    {
                        modifiedCustomer.StateISO2Code = CreditAppCommon.CustomerEnterStateCode;
                    }
                    if (context.Resources.GetString(Resource.String.UK_Global_Name).CaseInsensitiveContains(strCountryCode))
                    {
                        modifiedCustomer.StateISO2Code = context.Resources.GetString(Resource.String.UK_StateCode_Global_Value);
                        modifiedCustomer.PostalCode = string.IsNullOrEmpty(modifiedCustomer.PostalCode) ? "0" : modifiedCustomer.PostalCode.Trim();
                    }


                    // The state code is used both as StateCode and as TaxState.
                    address = new Address()
                    {
                        AddressLine1 = modifiedCustomer.AddressLine1,
                        AddressLine2 = modifiedCustomer.AddressLine2,
                        City = modifiedCustomer.City,
                        StateCode = modifiedCustomer.StateISO2Code,
                        PostalCode = modifiedCustomer.PostalCode,
                        CountryCodeIso2 = modifiedCustomer.CountryCodeIso2,
                        TaxState = modifiedCustomer.StateISO2Code,
                    };
                }
                else
                {
                    // Form path: applies the same non-US city fallback and UK defaults that Submit
                    // applied before its search.
                    if (string.IsNullOrEmpty(strStateCode) && !context.Resources.GetString(Resource.String.US_Global_Name).CaseInsensitiveContains(strCountryCode))
                    {
                        strStateCode = et_city.Text.Trim();
                    }
                    if (context.Resources.GetString(Resource.String.UK_Global_Name).CaseInsensitiveContains(strCountryCode))
                    {
                        strStateCode = context.Resources.GetString(Resource.String.UK_StateCode_Global_Value);
                        strZipOrPostalCode1 = string.IsNullOrEmpty(strZipOrPostalCode1) ? "0" : strZipOrPostalCode1.Trim();
                    }

                    address = new Address()
                    {
                        AddressLine1 = et_streetAddress.Text.Trim(),
                        AddressLine2 = et_StreetAddress2.Text.Trim(),
                        City = et_city.Text.Trim(),
                        StateCode = string.IsNullOrEmpty(strStateCode) ? "" : strStateCode.Trim(),
                        PostalCode = string.IsNullOrEmpty(strZipOrPostalCode1) ? "" : strZipOrPostalCode1.Trim(),
                        CountryCodeIso2 = string.IsNullOrEmpty(strCountryCode) ? "" : strCountryCode.Trim(),
                        TaxState = string.IsNullOrEmpty(strStateCode) ? "" : strStateCode.Trim()
                    };
                }

                PPEquipment pPEquipment = new PPEquipment();


                // A matched customer is submitted without any equipment or installation location.
                if (CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType != null && CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType.Count > 0)
                {
                    pPEquipment = null;
                }
                else
                {
                    // In the US, with every installation field empty and no state picked, no
                    // installation location is sent. Outside the US this branch is never taken, so
                    // a location built from the installation fields (empty or not) is always sent.
                    if (strCountryCode == Resources.GetString(Resource.String.US_Global_Name) && et_addStreetAddress.Text.Trim() == "" && et_addCity.Text.Trim() == "" && et_addZipCode.Text.Trim() == ""
                      && et_AddPostalCode.Text.Trim() == "" && addSpinner_State.SelectedItemPosition == 0)
                    {
                        pPEquipment = null;
                    }
                    else
                    {
                        List<PPInstallLocation> Lst_pPInstallLocation = new List<PPInstallLocation>();

                        // The installation address gets the same fallbacks as the main one: the
                        // city text as state code outside the US, and for the UK the fixed state
                        // code plus "0" for an empty zip.
                        if (string.IsNullOrEmpty(strAddStateCode) && !Resources.GetString(Resource.String.US_Global_Name).CaseInsensitiveContains(strCountryCode))
                        {
                            strAddStateCode = et_addCity.Text.Trim();
                        }
                        if (Resources.GetString(Resource.String.UK_Global_Name).CaseInsensitiveContains(strCountryCode))
                        {
                            strAddStateCode = Resources.GetString(Resource.String.UK_StateCode_Global_Value);
                            strZipOrPostalCode = string.IsNullOrEmpty(strZipOrPostalCode) ? "0" : strZipOrPostalCode.Trim();
                        }

                        Address pPAddress = new Address()
                        {
                            AddressLine1 = et_addStreetAddress.Text.Trim(),
                            AddressLine2 = et_addStreetAddress2.Text.Trim(),
                            City = et_addCity.Text.Trim(),
                            StateCode = string.IsNullOrEmpty(strAddStateCode) ? "" : strAddStateCode.Trim(),
                            PostalCode = string.IsNullOrEmpty(strZipOrPostalCode) ? "" : strZipOrPostalCode.Trim(),
                            CountryCodeIso2 = string.IsNullOrEmpty(strCountryCode) ? "" : strCountryCode.Trim(),
                            TaxState = string.IsNullOrEmpty(strAddStateCode) ? "" : strAddStateCode.Trim()
                        };

                        // One installation location is wrapped in the list the request expects.
                        Lst_pPInstallLocation.Add(new PPInstallLocation()
                        {
                            PPAddress = pPAddress
                        }
                        );

                        pPEquipment = new PPEquipment()
                        {
                            PPInstallLocations = Lst_pPInstallLocation
                        };
                    }
                }
                // The legal name and tax ID come from the first matched customer when there is
                // one; otherwise they are the trimmed form values.
                var customerName = string.Empty;
                var taxRegId = string.Empty;
                if (CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType != null && CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType.Count > 0)
                {
                    customerName = CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType[0].CustomerName;
                    taxRegId = CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType[0].UID;
                }
                else
                {
                    customerName = et_customerName.Text.Trim();
                    taxRegId = et_taxRegId.Text.Trim();
                }

                // Maps the flag to one of two resource strings that the service receives as
                // Existingcustomer.
                var isExist = IsExistingcustomer ? context.Resources.GetString(Resource.String.isExist_Yes_QQ) : context.Resources.GetString(Resource.String.isExist_No_QQ);
                
                // Only the customer name, address, tax ID, amount, currency and rep data carry
                // real values; the other customer and credit fields are sent as empty strings, "0"
                // or zero.
                CustomerOverviewSubmitRequest customerOverviewSubmitRequest = new CustomerOverviewSubmitRequest()
                {
                    TransactionDetail = transactionDetail,
                    CreateCreditRequestPPRequestDetail = new CreateCreditRequestPPRequestDetail()
                    {
                        SourceEntryPerson = sourceEntryPerson,
                        RepresentativeInfo = representativeInfo,
                        PPCustomerDetails = new PPCustomerDetails()
                        {
                            DirectCustomer = false,
                            FinaceTerm = "",
                            CustomerContact = "",
                            CustomerContactFirstName = "",
                            CustomerContactLastName = "",
                            CustomerContactEmail = "",
                            CustomerContactPhone = "",
                            CustomerLegalName = customerName,
                            DoingBusinessAs = "",
                            CustomerAddress = address,
                            Phone = "",
                            CustomerTaxOrRegistrationId = taxRegId,
                            ObvoriaCustomerNumber = "0",
                            DNBNumber = "0",
                            SICCode = "0",
                            NAICCode = "0",
                            NumberOfEmployees = 0
                        },
                        PPEquipment = pPEquipment,
                        PPCreditRequest = new PPCreditRequest()
                        {
                            PPPromotionOfferingID = 0,
                            PPPromotionOfferingDescription = "",
                            PPHardwareAmount = decimal.Zero,
                            PPPrinterAmount = decimal.Zero,
                            PPSoftwareAmount = decimal.Zero,
                            PPServicesAmount = decimal.Zero,
                            PPTotalRequestAmount = total_finence,
                            PPRequestAmountCurrency = totalFinaceAmount_Currency,
                            PPComments = context.Resources.GetString(Resource.String.overview_Comments_Submit),
                            PPUserDefinedField1 = ""
                        },
                        Existingcustomer = isExist
                    }
                };
                // Logs the request payload under the submit method name before sending it.
                AppLoggerDroid.ServicePayload(context.Resources.GetString(Resource.String.customeroverviewsubmit_methodname), customerOverviewSubmitRequest, context);
                customerOverviewSubmitResponse = await creditAppCommonMethods.SubmitCreditPP_CustomerOverview(hpProgressBar, context, customerOverviewSubmitRequest);

                var returnResult_No = string.Empty;
                var accountId = string.Empty;
                if (customerOverviewSubmitResponse != null)
                {
                    // The standard path: a credit application ID means success, so the decision
                    // dialog is shown and the shared match list is cleared for the next request.
                    if (context.Resources.GetString(Resource.String.validation_submit_customer).Trim() == TotalFinance_errorMessage.Trim())
                    {
                        if (customerOverviewSubmitResponse != null && customerOverviewSubmitResponse.CreateCreditRequestPPResponseDetail != null)
                        {
                            returnResult_No = customerOverviewSubmitResponse.CreateCreditRequestPPResponseDetail.CreditDecisionDescription;
                            accountId = customerOverviewSubmitResponse.CreateCreditRequestPPResponseDetail.CreditApplicationId;
                        }

                        if (!string.IsNullOrEmpty(accountId))
                        {
                            creditAppCommonMethods.ShowAlertDialog(context, returnResult_No, accountId, true,false);
                            CreditAppCommon.searchCustByCustNameOrTaxIDResponseDetailType = null;
                        }
                        else
                        {
                            // With no application ID, messages are taken from the transaction
                            // result; nothing is shown if that gives an empty string.
                            var errorMessage = UtilMethods.GetValidationText_ErrorMessages(context, customerOverviewSubmitResponse.TransactionResult);
                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                commonErrorMessages.ShowErrorAlertDialog(context, errorMessage, false);
                            }
                        }
                    }
                    else
                    {
                        // Any other message text goes to the error dialog together with whatever
                        // decision and ID values are set; with no message, the normal decision
                        // dialog is shown.
                        if (!string.IsNullOrEmpty(TotalFinance_errorMessage))
                        {
                            hpProgressBar.DismissProgres();
                            creditAppCommonMethods.ShowErrorAlertDialog_SubmitCreditPP(context, TotalFinance_errorMessage, returnResult_No, accountId);
                        }
                        else
                        {
                            hpProgressBar.DismissProgres();
                            creditAppCommonMethods.ShowAlertDialog(context, returnResult_No, accountId, true,false);
                        }
                    }

                }
                else
                {
                    hpProgressBar.DismissProgres();
                    commonErrorMessages.ShowErrorAlertDialog(context, UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.ErrorOccurred_label_message), context.Resources.GetString(Resource.String.failedToGetResponse)), false);
                }
            }
            catch (Exception ex)
            {
                // The progress bar is dismissed here and again after the try block, so it is
                // closed whether or not an exception happened.
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            hpProgressBar.DismissProgres();

        }

        /// <summary>
        /// Applies the app fonts: regular to most inputs and labels, bold to the add-address
        /// button, medium to No Match, and the description font to the search text.
        /// </summary>
        public void setFonts()
        {
            try
            {
                string appLanguageFontPath = Resources.GetString(Resource.String.descriptionInput_regular);
                string appLanguage_regularFontPath = Resources.GetString(Resource.String.global_input_regular);
                string appLanguage_boldFontPath = Resources.GetString(Resource.String.global_bold);

                string appLanguage_mediumFontPath = Resources.GetString(Resource.String.global_input_medium);

                // Walks the SearchView's own child layouts (child 0, then 2, then 1, then 0) to
                // reach its text field. If that internal layout differs, a cast or null error ends
                // the method here and the later fonts are not applied.
                LinearLayout linearLayoutFonts_search_1 = (LinearLayout)sv_SearchCust.GetChildAt(0);
                LinearLayout linearLayoutFonts_search_2 = (LinearLayout)linearLayoutFonts_search_1.GetChildAt(2);
                LinearLayout linearLayoutFonts_search_3 = (LinearLayout)linearLayoutFonts_search_2.GetChildAt(1);

                AutoCompleteTextView[] edittextFonts_search = {
                    (AutoCompleteTextView)linearLayoutFonts_search_3.GetChildAt(0) };
                CustomFontMethods.ApplyFonts_AutoCompleteTextView(appLanguageFontPath, edittextFonts_search);

                Button[] buttonFonts_cust_add = { btn_addDiffAddress };
                CustomFontMethods.ApplyFonts_Button(appLanguage_boldFontPath, buttonFonts_cust_add);

                Button[] buttonFonts_cust_NoMatch = { btn_NoMatch };
                CustomFontMethods.ApplyFonts_Button(appLanguage_mediumFontPath, buttonFonts_cust_NoMatch);

                Button[] buttonFonts_cust = { btn_submit, btn_cancel };
                CustomFontMethods.ApplyFonts_Button(appLanguageFontPath, buttonFonts_cust);
                TextInputLayout[] textInputLayout_cust = { et_taxRegIdlayout, et_CustomerNamelayout, et_StreetAddresslayout, et_Citylayout, et_PostalCodelayout
                        ,et_ZipCodelayout,et_StreetAddresslayout2,et_AddStreetAddresslayout,et_AddStreetAddress2layout, et_AddCitylayout,
                         et_AddPostalCodelayout, et_AddZipCodelayout};
                CustomFontMethods.ApplyFonts_TextInputLayout(appLanguageFontPath, textInputLayout_cust);
                EditText[] edittextFonts_cust_add = { et_taxRegId,et_customerName,et_streetAddress,et_city,et_zipCode,et_totalFinanceAmount
                        ,et_PostalCode,et_StreetAddress2 , et_addStreetAddress,et_addStreetAddress2, et_addCity,et_addZipCode, et_AddPostalCode};
                CustomFontMethods.ApplyFonts_EditText(appLanguageFontPath, edittextFonts_cust_add);

                TextView[] textViewFonts_cust = {tv_TaxRegId,tv_customerName,tv_streetAddress,tv_city,tv_state,tv_zipCode
                        ,tv_PostalCode,tv_errorTotalFinanceAmount,tv_regIdMandatorySymbol, tv_StreetAddress2,
                    tv_addStreetAddress, tv_addCity, tv_addState, tv_addZipCode, tv_AddPostalCode };
                CustomFontMethods.ApplyFonts_TextView(appLanguageFontPath, textViewFonts_cust);

                RadioButton[] radiobuttonFonts = { rd_CustomerName, rd_CustomerUid };
                CustomFontMethods.ApplyFonts_Radiobutton(appLanguageFontPath, radiobuttonFonts);


            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Sets every label, hint and button text from localized resources; it relies on
        /// strLabel_TaxRegID and errorTaxRegID being loaded first.
        /// </summary>
        void setLocalization()
        {
            try
            {

                rd_CustomerName.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_NameAddress_Txtlabel), Resources.GetString(Resource.String.customerSearch_NameAddress_label));
                // The tax-ID radio button, the field hint and the UID search hint all show the
                // label from configuration.
                rd_CustomerUid.Text = strLabel_TaxRegID;
                svText = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.hintLabel), Resources.GetString(Resource.String.hintLabel));
                sv_SearchCust.SetQueryHint(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_NameAddress_Txtlabel), Resources.GetString(Resource.String.customerSearch_NameAddress_label)));
                btn_AddCust.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_add_customer), Resources.GetString(Resource.String.addCus_label));
                btn_addDiffAddress.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_add_differentaddress), Resources.GetString(Resource.String.addDifferentAdd_label));
                btn_cancel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_cancel_differentaddress), Resources.GetString(Resource.String.cancelDifferentAdd_label));
                btn_submit.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_submit_differentaddress), Resources.GetString(Resource.String.submit_label));

                // The tax-ID error label is preloaded with the message built in
                // CheckTaxId_IsMandatory_SetTaxIdLabel.
                tv_TaxRegId.Text = errorTaxRegID;
                tv_customerName.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_CustomerName_Txtlabel), Resources.GetString(Resource.String.customerName_label));
                tv_streetAddress.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_StreetAddress_Txtlabel), Resources.GetString(Resource.String.customer_add_street_address_label));
                tv_city.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_City_Txtlabel), Resources.GetString(Resource.String.customer_add_city_address_hint));
                tv_state.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_State_Txtlabel), Resources.GetString(Resource.String.customer_add_state_address_hint));
                tv_zipCode.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Zip_Code_hint), Resources.GetString(Resource.String.customer_add_Zip_Code_hint));
                tv_PostalCode.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Zip_Code_hint), Resources.GetString(Resource.String.customer_add_Postal_Code_hint));

                tv_addStreetAddress.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_StreetAddress_Txtlabel), Resources.GetString(Resource.String.customer_add_street_address_label));
                tv_addCity.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_City_Txtlabel), Resources.GetString(Resource.String.customer_add_city_address_hint));
                tv_addState.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_State_Txtlabel), Resources.GetString(Resource.String.customer_add_state_address_hint));
                tv_addZipCode.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Zip_Code_hint), Resources.GetString(Resource.String.customer_add_Zip_Code_hint));
                tv_AddPostalCode.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Zip_Code_hint), Resources.GetString(Resource.String.customer_add_Postal_Code_hint));

                tv_addNewCustomer.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_add_customer), Resources.GetString(Resource.String.addCus_label));
                tv_addTotalFinanceAmount.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Overview_QQ_Total_requested_amount), Resources.GetString(Resource.String.Total_RequestAmount_label));

                tv_CustSearchSelectedPartnerText.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_Selected_Partner), Resources.GetString(Resource.String.Selected_Partner));
                tv_errorTotalFinanceAmount.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Overview_QQ_Total_requested_amount_Message), Resources.GetString(Resource.String.TotalRequestedAmount_Label_Message));

                et_taxRegIdlayout.Hint = strLabel_TaxRegID;
                et_CustomerNamelayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_NameAddress_Txtlabel), Resources.GetString(Resource.String.customer_add_CustName_hint));
                et_StreetAddresslayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_StreetAddress_Txtlabel), Resources.GetString(Resource.String.customer_add_StreetAdd_hint));
                et_Citylayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_City_Txtlabel), Resources.GetString(Resource.String.customer_add_city_hint));

                et_PostalCodelayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Postal_Code_hint), Resources.GetString(Resource.String.customer_add_PostalCode_hint));
                et_ZipCodelayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Zip_Code_hint), Resources.GetString(Resource.String.customer_add_ZipCode_hint));

                et_StreetAddresslayout2.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Street_Address2_hint), Resources.GetString(Resource.String.customer_add_StreetAdd2_hint));


                et_AddStreetAddresslayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_StreetAddress_Txtlabel), Resources.GetString(Resource.String.customer_add_StreetAdd_hint));
                et_AddStreetAddress2layout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Street_Address2_hint), Resources.GetString(Resource.String.customer_add_StreetAdd2_hint));

                et_AddCitylayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_City_Txtlabel), Resources.GetString(Resource.String.customer_add_city_hint));
                et_AddPostalCodelayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Postal_Code_hint), Resources.GetString(Resource.String.customer_add_PostalCode_hint));

                et_AddZipCodelayout.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_Zip_Code_hint), Resources.GetString(Resource.String.customer_add_ZipCode_hint));

                // Only the main state spinner gets a prompt; the installation spinner shows the
                // header item at position 0 instead.
                spinner_StateList.Prompt = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_state_spinner_hint), Resources.GetString(Resource.String.state_label));


                tv_HeaderInstallationAddress.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_installation_address), Resources.GetString(Resource.String.InstallationAddress_label));
                tv_installAddText.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_installation_Text), Resources.GetString(Resource.String.installation_label));

                tv_txtOr.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.CustomerSearch_OrText_Value), Resources.GetString(Resource.String.or_label));
                tv_CustomerMatchesHeader.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customerSearch_QQ_Customer_Matches), Resources.GetString(Resource.String.customerSearch_QQ_Customer_Matches));
                btn_NoMatch.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customerSearch_QQ_No_Match), Resources.GetString(Resource.String.customerSearch_QQ_No_match));

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Shows the country currency symbol followed by a zero amount as the amount hint. A
        /// decimal keeps its scale when printed, so a parsed 0.00 shows two decimals with the
        /// current culture's separator.
        /// </summary>
        public void SetCountryBasedCurrencySymbol()
        {
            decimal sampleValue = UtilMethods.Convert_ToDecimal_CultureValue("0.00");

            et_totalFinanceAmount.Hint = (UtilMethods.GetCountryBasedCurrencySymbol() + sampleValue.ToString());
        }

        /// <summary>
        /// Loads states for both state spinners. It reuses the list cached in CreditAppCommon when
        /// that has entries, and otherwise fetches it and writes the result back to the cache.
        /// </summary>
        public async void FillStateList()
        {
            try
            {

                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.fragement_Customer_getStateList));
                if (CreditAppCommon.getStateListResponse != null)
                {
                    getStateListResponse = CreditAppCommon.getStateListResponse;
                    // A cached response with an empty list is fetched again instead of being
                    // reused.
                    if (getStateListResponse.StateList.Count <= 0)
                    {
                        hpProgressBar.ShowProgress(Activity, "", false);
                        getStateListResponse = await creditAppCommonMethods.Returnresponse_StateList(Activity);
                    }

                }
                else
                {
                    hpProgressBar.ShowProgress(Activity, "", false);
                    getStateListResponse = await creditAppCommonMethods.Returnresponse_StateList(Activity);
                }

                CreditAppCommon.getStateListResponse = getStateListResponse;
                if (getStateListResponse != null)
                {
                    if (getStateListResponse.StateList != null && getStateListResponse.StateList.Count > 0)
                    {
                        // The names and codes lists each get a header at index 0, so they stay
                        // aligned by position. The ItemSelected handlers depend on this to map a
                        // picked name to its code.
                        var stateList = getStateListResponse.StateList.Select(o => o.StateName).ToList();
                        stateList.Insert(0, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.customer_add_state_spinner_hint), Resources.GetString(Resource.String.state_label)));
                        hpadapter_stateList = new HPSpinnerAdapter(Activity, stateList.ToArray());

                        // Both spinners share one adapter, so they always list the same states.
                        spinner_StateList.Adapter = hpadapter_stateList;
                        addSpinner_State.Adapter = hpadapter_stateList;

                        var stateCodeList = getStateListResponse.StateList.Select(o => o.StateCode).ToList();
                        stateCodeList.Insert(0, Resources.GetString(Resource.String.state_label));

                        stateCode_adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, stateCodeList);

                        // Hides any state error labels that were showing before the spinners were
                        // rebound.
                        tv_state.Visibility = ViewStates.Gone;
                        tv_addState.Visibility = ViewStates.Gone;
                    }
                }
                hpProgressBar.DismissProgres();

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
                hpProgressBar.DismissProgres();
            }
            hpProgressBar.DismissProgres();

        }
        /// <summary>
        /// Sends a customer search straight through CreditApplicationService, using the device
        /// cookies for the search URL and config from the device. When partner search is on, the
        /// selected partner's supplier ID and name replace the profile values.
        /// </summary>
        public async Task<CustomerSearchResponse> Returnresponse(string searchText, string strsearchtype, string strUid)
        {
            try
            {
                UtilMethods.ResetTimer(Activity);
                var creditApplicationService = new CreditApplicationService();
                var uri = new Uri(SellaRen.customerSearchUrl);
                CookieContainer cookieContainer = UtilMethods.GetCookiesFromDevice(uri);
                configSettingsResponce = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponce != null)
                {
                    transactionDetail = configSettingsResponce.TransactionDetail;
                    if (configSettingsResponce.ConfigurationDataset != null)
                    {
                        if (configSettingsResponce.ConfigurationDataset.UserProfile != null)
                        {
                            var user = configSettingsResponce.ConfigurationDataset.UserProfile;
                            strCountryCode = user.UserCountryCode;
                            strUserId = user.Email;
                            strUsername = user.UserFirstName;
                            transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerSupplierId(Activity, user);
                        }
                    }
                }

                if (CreditAppCommon.ShowFrag_PartnerSearch && CreditAppCommon.partnerDetails != null)
                {
                    if (!string.IsNullOrEmpty(CreditAppCommon.partnerDetails[0].PhxSupplierID))
                    {
                        // The partner's supplier ID text is parsed as a 64-bit integer; text that
                        // cannot be parsed throws and is logged by the catch.
                        transactionDetail.PartnerSupplierId = Convert.ToInt64(CreditAppCommon.partnerDetails[0].PhxSupplierID.ToString());
                    }
                    if (!string.IsNullOrEmpty(CreditAppCommon.partnerDetails[0].Name))
                    {
                        transactionDetail.PartnerSupplierName = CreditAppCommon.partnerDetails[0].Name;
                    }
                }
                CustomerSearchRequest request = new CustomerSearchRequest()
                {
                    TransactionDetail = transactionDetail,
                    SourceEntryPerson = UtilMethods.GetSourceEntryPerson(),
                    SearchCustByCustNameOrTaxIDRequestDetails = new SearchCustByCustNameOrTaxIDRequestDetails()
                    {
                        SearchType = strsearchtype,
                        CustomerSearchTextName = searchText,
                        Address = null,
                        CustomerUID = strUid
                    }
                };
                AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.customersearch_methodname), request, Activity);
                customerSearchResponse = await creditApplicationService.GetCustomers(request, cookieContainer);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            // After an exception, this returns whatever customerSearchResponse already held, which
            // may be an earlier result or null.
            return customerSearchResponse;

        }
        /// <summary>
        /// Runs a search from either handler: the text-change args are null on submit, so the query
        /// then comes from the submit args. The radio buttons set the search type, and UID mode
        /// also stores the text as strUid.
        /// </summary>
        public async void SearchCustomer_TextChange(object sender, Android.Widget.SearchView.QueryTextChangeEventArgs e, Android.Widget.SearchView.QueryTextSubmitEventArgs se)
        {
            searchText = "";
            if (e == null)
                searchText = se.Query;
            else
                searchText = e.NewText;
            try
            {
                var stringsearchnamelimit = searchText;
                // The minimum and maximum query lengths are integer resources, read each time.
                var lengthsearchnamelimit = Resources.GetInteger(Resource.Integer.Customersearchinput_searchTextName);
                int lengthsearchnamelimit_max = Resources.GetInteger(Resource.Integer.Customersearchinput_searchText_max);
                var lengthsearchtaxidlimit = Resources.GetInteger(Resource.Integer.CustomersearchinputTaxID);

                strsearchtype = Resources.GetString(Resource.String.searchType_QQ);
                bool isSearchString = true;
                if (rd_CustomerName.Checked)
                {
                    strsearchtype = Resources.GetString(Resource.String.searchType_QQ);
                    isSearchString = true;
                }
                else if (rd_CustomerUid.Checked)
                {
                    strsearchtype = Resources.GetString(Resource.String.searchType_UID_QQ);
                    strUid = searchText;
                    isSearchString = false;
                }

                // && binds tighter than ||, so a search runs for non-blank text that is either
                // name mode and at least the minimum length, or UID mode at any length. Example:
                // with a minimum of 3, "ab" in name mode is skipped, while "7" in UID mode is
                // searched.
                if (!string.IsNullOrEmpty(searchText.Trim()) && (searchText.Length >= lengthsearchnamelimit && isSearchString == true || isSearchString == false))
                {



                    HideKeyboard();
                    hpProgressBar.ShowProgress(Activity, "", false);
                    customerSearchResponse = await creditAppCommonMethods.Returnresponse_CustomerSearch(Activity, searchText, strsearchtype, strUid, null);

                    if (customerSearchResponse != null)
                    {

                        if (customerSearchResponse.SearchCustByCustNameOrTaxIDResponseDetails != null)
                        {
                            if (customerSearchResponse.SearchCustByCustNameOrTaxIDResponseDetails.Count > 0)
                            {

                                tv_msgNoResults.Visibility = ViewStates.Invisible;
                                lv_SearchCust.Visibility = ViewStates.Visible;

                                // An empty adapter is set before the custom adapter fills the list
                                // with the returned customers.
                                ArrayAdapter _adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, new List<string>());
                                lv_SearchCust.Adapter = _adapter;
                                Custom_adapter = new CustomArrayAdapter_Custsearch(Context, Android.Resource.Layout.SimpleListItem1, customerSearchResponse.SearchCustByCustNameOrTaxIDResponseDetails);
                                lv_SearchCust.Adapter = Custom_adapter;

                                HideKeyboard();
                            }
                            else
                            {
                                HideKeyboard();
                                // Both an empty list and a missing list hide the results and show
                                // the no-records dialog.
                                ShowErrorMessageVisiblity();
                            }
                        }
                        else
                        {
                            HideKeyboard();
                            ShowErrorMessageVisiblity();
                        }
                    }
                    else
                    {
                        HideKeyboard();
                        commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ErrorOccurred_label_message), Resources.GetString(Resource.String.failedToGetResponse)), true);
                    }


                    HideKeyboard();

                }
                else if (searchText.Length == lengthsearchnamelimit_max)
                {
                    lv_SearchCust.Visibility = ViewStates.Gone;
                    tv_msgNoResults.Visibility = ViewStates.Gone;
                }


            }
            catch (Exception ex)
            {

                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            finally
            {
                // Runs on every path, so the progress bar is closed even when no search was
                // started.
                hpProgressBar.DismissProgres();
            }

        }

        /// <summary>
        /// Moves the pager back to its first page, where the partner is chosen.
        /// </summary>
        void SelectedPartner_ClicktoNavigate(object sender, EventArgs e)
        {
            try
            {
                CreditAppPagerFragment.pager.CurrentItem = 0;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }
        //Hide, Show ListView
        public void ShowErrorMessageVisiblity()
        {
            try
            {
                if (tv_msgNoResults != null)
                {
                    tv_msgNoResults.Visibility = ViewStates.Gone;
                }
                if (lv_SearchCust != null)
                {
                    lv_SearchCust.Visibility = ViewStates.Gone;
                }

                commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.noSearchRecordFound_label_message), Resources.GetString(Resource.String.noSearchRecordFound)), true);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Reads the tapped entry from the adapter by position, then uses the shared helper to move
        /// to the customer overview.
        /// </summary>
        private void lv_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                HideKeyboard();

                var selectedItem = Custom_adapter.GetSelectedItem(e.Position);

                creditAppCommonMethods.GetSelectedCustomer_RedirectToCustOverview();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Opens a clean add-customer panel. It resets the fields, shows the country-specific
        /// address inputs, loads states only when the Netherlands resource contains the user's
        /// country code, fills the Fam list and prefills or clears the amount.
        /// </summary>
        private void AddCustomer_ClicktoNavigate(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.overview_Click_AddCustomer));
                ResetLayout();
                Show_Layouts(strShow_AddNewCustomer);
                strCountryCode = UtilMethods.GetUserCountryCode();

                if (Resources.GetString(Resource.String.Netherlands_Global_Name).Contains(strCountryCode))
                {
                    FillStateList();
                }
                CreditAppPagerFragment.title.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_add_customer), Resources.GetString(Resource.String.addCus_label));
                creditAppCommonMethods.Filldropdown_FamList(Activity, spin_Fam);
                if (!string.IsNullOrEmpty(CreditAppCommon.QQApplyCredit_TotalFinanceAmount))
                {
                    et_totalFinanceAmount.Text = CreditAppCommon.SetQQApplyCredit ? CreditAppCommon.QQApplyCredit_TotalFinanceAmount : "";
                }
                else
                {
                    // Resetting the flag before clearing means the AfterTextChanged raised by the
                    // clear skips validation, so no amount error appears on a fresh form.
                    Status_TotalFinanceTextChanged = false;
                    et_totalFinanceAmount.Text = string.Empty;
                }
                // Lets the tax-ID clear on the next line pass without validation; the handler
                // resets IsScrollUp.
                IsScrollUp = true;
                et_taxRegId.Text = string.Empty;
                moveScrollToUp();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }

        /// <summary>
        /// Clears the main and installation text fields, hides their error labels, brings back the
        /// add-address button, resets both state spinners and the amount error, and scrolls to the
        /// top.
        /// </summary>
        public void ResetLayout()
        {
            try
            {



                // Seven fields matched with seven error labels; ClearText needs equal-length
                // arrays.
                etArray = new EditText[] { et_taxRegId, et_customerName, et_streetAddress, et_city, et_zipCode, et_PostalCode, et_StreetAddress2 };
                tvArray = new TextView[] { tv_TaxRegId, tv_customerName, tv_streetAddress, tv_city, tv_zipCode, tv_PostalCode, tv_StreetAddress2 };

                ClearText(etArray, tvArray);

                etArray = new EditText[] { et_addStreetAddress, et_addCity, et_addZipCode, et_AddPostalCode };
                tvArray = new TextView[] { tv_addStreetAddress, tv_addCity, tv_addZipCode, tv_AddPostalCode };

                ClearText(etArray, tvArray);
                //LineGapFix
                et_addStreetAddress2.Text = "";
                // The installation panel goes back to showing only the add button.
                Show_Layouts_InstallationAddress(strShow_InstallAddressButton);
                addSpinner_State.SetSelection(0);
                spinner_StateList.SetSelection(0);
                et_totalFinanceAmount.SetBackgroundResource(Resource.Drawable.editText_background);
                tv_errorTotalFinanceAmount.Visibility = ViewStates.Gone;

                ScrollView mainScrollView = view.FindViewById<ScrollView>(Resource.Id.scroll_AddCustomer);
                // Posting the scroll lets it run after the pending layout pass, so the scroll
                // reaches the real top.
                mainScrollView.Post(() => mainScrollView.FullScroll(FocusSearchDirection.Up));
            }

            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Stores the raw, untrimmed installation text fields and the current installation state
        /// and zip codes in CreditAppCommon.pPAddress.
        /// </summary>
        public void InstallationAddressSubmit()
        {
            try
            {
                Address address = new Address();
                CreditAppCommon.pPAddress = new Address();
                address.AddressLine1 = et_addStreetAddress.Text;
                address.AddressLine2 = et_addStreetAddress2.Text;
                address.City = et_addCity.Text;
                address.StateCode = strAddStateCode;
                address.PostalCode = strZipOrPostalCode;

                if (address != null)
                {
                    CreditAppCommon.pPAddress = address;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }


        /// <summary>
        /// Finds the search-panel views and loads all layout key strings. Show_Layouts compares its
        /// argument with these by value, so two keys whose resource texts were equal would show the
        /// same panel.
        /// </summary>
        public void GetElementIDs_CustomerSearch()
        {
            try
            {
                ly_addCustomer = view.FindViewById<LinearLayout>(Resource.Id.addCustomer);
                ly_customerSearch = view.FindViewById<LinearLayout>(Resource.Id.customersearch);
                lyselectedPartner = view.FindViewById<LinearLayout>(Resource.Id.ly_CustSearchSelectedPartner);
                ly_CustomerDelails_Main = view.FindViewById<LinearLayout>(Resource.Id.ly_CustomerDetails_Main);
                ly_CustomerMatches = view.FindViewById<LinearLayout>(Resource.Id.ly_CustomerMatches);

                strShow_CustomerSearch = Resources.GetString(Resource.String.add_customer_layout);
                strShow_AddNewCustomer = Resources.GetString(Resource.String.customer_add_layout);
                strShow_InstallAddressButton = Resources.GetString(Resource.String.customer_add_installation_button);
                strShow_FinalInstallAddress = Resources.GetString(Resource.String.customer_add_installation_Showlayout);
                strShow_EnterInstallAddress = Resources.GetString(Resource.String.customer_add_installation_Hidelayout);
                strShow_CustomerDetails = Resources.GetString(Resource.String.overview_layout);
                strShow_CustomerMatches = Resources.GetString(Resource.String.ShowRecyclerlayout);

                sv_SearchCust = view.FindViewById<SearchView>(Resource.Id.sv_CustSearch);
                lv_SearchCust = view.FindViewById<ListView>(Resource.Id.lv_CustSearch);
                lv_SearchCust.Visibility = ViewStates.Gone;
                btn_editSelectedPartner = view.FindViewById<Button>(Resource.Id.btn_CustSearchSelectedPartner);
                btn_AddCust = view.FindViewById<TextView>(Resource.Id.btn_add_cust);
                tv_msgNoResults = view.FindViewById<TextView>(Resource.Id.msg_CustSearch);
                tv_msgNoResults.Visibility = ViewStates.Invisible;
                tv_CustSearchSelectedPartner = view.FindViewById<TextView>(Resource.Id.tv_CustSearchSelectedPartner);
                tv_CustSearchSelectedPartnerText = view.FindViewById<TextView>(Resource.Id.tv_CustSearchSelectedPartnerText);

                // Opens the search field expanded with no icon-only state, and asks for touch
                // focus.
                sv_SearchCust.OnActionViewExpanded();
                sv_SearchCust.SetIconifiedByDefault(false);
                sv_SearchCust.RequestFocusFromTouch();

                card_PostalCode = view.FindViewById<LinearLayout>(Resource.Id.PostalCode);
                card_State = view.FindViewById<LinearLayout>(Resource.Id.State);
                card_ZipCode = view.FindViewById<LinearLayout>(Resource.Id.ZipCode);
                innerCard_PostalCode = view.FindViewById<LinearLayout>(Resource.Id.innercard_PostalCode);
                innerCard_State = view.FindViewById<LinearLayout>(Resource.Id.innercard_State);
                innerCard_ZipCode = view.FindViewById<LinearLayout>(Resource.Id.innercard_ZipCode);
                tv_addNewCustomer = view.FindViewById<TextView>(Resource.Id.tv_addNewCustomer);
                img = view.FindViewById<ImageView>(Resource.Id.ImagePlus_AddCustomer);
                tv_txtOr = view.FindViewById<TextView>(Resource.Id.txtOr);

                rd_CustomerName = view.FindViewById<RadioButton>(Resource.Id.rd_CustomerSearch);
                rd_CustomerUid = view.FindViewById<RadioButton>(Resource.Id.rd_SearchTaxID);
                btn_NoMatch = view.FindViewById<Button>(Resource.Id.btn_NoMatch);
                scroll_AddCustomer = view.FindViewById<ScrollView>(Resource.Id.scroll_AddCustomer);

                ll_imgUpArrow = view.FindViewById<LinearLayout>(Resource.Id.ll_imgUpArrow);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Clears focus from the search box and hides the soft keyboard for the fragment's window.
        /// </summary>
        public void HideKeyboard()
        {
            try
            {
                sv_SearchCust.ClearFocus();
                InputMethodManager man = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
                man.HideSoftInputFromWindow(view.WindowToken, 0);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Finds every add-customer and installation-address view, and gives the matches recycler a
        /// vertical LinearLayoutManager, which it needs before an adapter can show items.
        /// </summary>
        void findAddCustomerIds()
        {

            try
            {

                //TaxRegId
                et_taxRegId = view.FindViewById<EditText>(Resource.Id.et_TaxRegId);
                et_customerName = view.FindViewById<EditText>(Resource.Id.et_customerName);
                et_streetAddress = view.FindViewById<EditText>(Resource.Id.et_streetAddress);
                et_city = view.FindViewById<EditText>(Resource.Id.et_city);
                et_zipCode = view.FindViewById<EditText>(Resource.Id.et_zipCode);
                et_totalFinanceAmount = view.FindViewById<EditText>(Resource.Id.et_TotalFinanceAmount);
                et_PostalCode = view.FindViewById<EditText>(Resource.Id.et_PostalCode);
                et_StreetAddress2 = view.FindViewById<EditText>(Resource.Id.et_StreetAddress2);

                et_addStreetAddress = view.FindViewById<EditText>(Resource.Id.et_addStreetAddress);
                et_addStreetAddress2 = view.FindViewById<EditText>(Resource.Id.et_addStreetAddress2);
                et_addCity = view.FindViewById<EditText>(Resource.Id.et_addCity);
                et_addZipCode = view.FindViewById<EditText>(Resource.Id.et_addZipCode);
                et_AddPostalCode = view.FindViewById<EditText>(Resource.Id.et_AddPostalCode);

                tv_TaxRegId = view.FindViewById<TextView>(Resource.Id.tv_TaxRegId);
                tv_customerName = view.FindViewById<TextView>(Resource.Id.tv_customerName);
                tv_streetAddress = view.FindViewById<TextView>(Resource.Id.tv_streetaddress);
                tv_city = view.FindViewById<TextView>(Resource.Id.tv_city);
                tv_state = view.FindViewById<TextView>(Resource.Id.tv_state);
                tv_zipCode = view.FindViewById<TextView>(Resource.Id.tv_zipcode);
                tv_PostalCode = view.FindViewById<TextView>(Resource.Id.tv_PostalCode);
                tv_errorTotalFinanceAmount = view.FindViewById<TextView>(Resource.Id.tv_TotalFinanceAmountError);
                tv_StreetAddress2 = view.FindViewById<TextView>(Resource.Id.tv_StreetAddress2);

                tv_addStreetAddress = view.FindViewById<TextView>(Resource.Id.tv_addStreetAddress);
                tv_addCity = view.FindViewById<TextView>(Resource.Id.tv_addCity);
                tv_addState = view.FindViewById<TextView>(Resource.Id.tv_addState);
                tv_addZipCode = view.FindViewById<TextView>(Resource.Id.tv_addZipCode);
                tv_FinalAddress = view.FindViewById<TextView>(Resource.Id.tv_FinalAddress);
                tv_AddPostalCode = view.FindViewById<TextView>(Resource.Id.tv_AddPostalCode);
                tv_addTotalFinanceAmount = view.FindViewById<TextView>(Resource.Id.tv_TotalFinanceAmount);

                tv_HeaderInstallationAddress = view.FindViewById<TextView>(Resource.Id.tv_InstallationAddressHeader);
                tv_installAddText = view.FindViewById<TextView>(Resource.Id.tv_installAddText);
                tv_regIdMandatorySymbol = view.FindViewById<TextView>(Resource.Id.tv_regIdMandatory);
                tv_CustomerMatchesHeader = view.FindViewById<TextView>(Resource.Id.tv_CustomerMatchesHeader);

                btn_submit = view.FindViewById<Button>(Resource.Id.btn_submit);
                btn_cancel = view.FindViewById<Button>(Resource.Id.btn_cancel);
                img_upArrow = view.FindViewById<ImageView>(Resource.Id.img_upArrow);
                btn_addDiffAddress = view.FindViewById<Button>(Resource.Id.btn_addInstallAddress);
                imgDownArrow = view.FindViewById<ImageView>(Resource.Id.imgDownArrow);
                btnImgDownArrow_Edit = view.FindViewById<ImageView>(Resource.Id.btnImgDownArrow_Edit);

                tv_plusImage = view.FindViewById<Button>(Resource.Id.plus_sign_imageURL);
                ly_installationAddress_enterData = view.FindViewById<LinearLayout>(Resource.Id.ly_installationAddress_enterData);
                ly_installAddress_finalAddShow = view.FindViewById<LinearLayout>(Resource.Id.ly_installAddress_finalAddShow);
                ly_addDiffAddress_addButton = view.FindViewById<LinearLayout>(Resource.Id.ly_addDiffAddress_addButton);

                et_taxRegIdlayout = view.FindViewById<TextInputLayout>(Resource.Id.et_taxRegId_layout);
                et_CustomerNamelayout = view.FindViewById<TextInputLayout>(Resource.Id.name_instLayout);
                et_StreetAddresslayout = view.FindViewById<TextInputLayout>(Resource.Id.add_instLayout);
                et_Citylayout = view.FindViewById<TextInputLayout>(Resource.Id.city_instLayout);
                et_PostalCodelayout = view.FindViewById<TextInputLayout>(Resource.Id.card_PostalCode_layout);
                et_ZipCodelayout = view.FindViewById<TextInputLayout>(Resource.Id.card_ZipCode_layout);
                et_StreetAddresslayout2 = view.FindViewById<TextInputLayout>(Resource.Id.card_StreetAddress2);

                et_AddStreetAddresslayout = view.FindViewById<TextInputLayout>(Resource.Id.InstStreetAddress_layout);
                et_AddStreetAddress2layout = view.FindViewById<TextInputLayout>(Resource.Id.card_InstStreetAddress2);
                et_AddCitylayout = view.FindViewById<TextInputLayout>(Resource.Id.InstCity_layout);
                et_AddPostalCodelayout = view.FindViewById<TextInputLayout>(Resource.Id.innercard_PostalCode_layout);
                et_AddZipCodelayout = view.FindViewById<TextInputLayout>(Resource.Id.innercard_ZipCode_layout);

                spinner_StateList = view.FindViewById<Spinner>(Resource.Id.state);
                addSpinner_State = view.FindViewById<Spinner>(Resource.Id.innercard_state);
                spin_Fam = view.FindViewById<Spinner>(Resource.Id.sp_FamList);
                recyclerLayout = view.FindViewById<LinearLayout>(Resource.Id.ll_customerdetails_orderlist);
                mRecycleView = view.FindViewById<RecyclerView>(Resource.Id.ll_customerdetails_orderlist_recyclerview);
                mLayoutManager = new LinearLayoutManager(Activity);
                mRecycleView.SetLayoutManager(mLayoutManager);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }
        /// <summary>
        /// Builds the installation summary from the street lines, city, state name and zip or
        /// postal code. When it comes out empty, the add button is shown instead.
        /// </summary>
        public void ShowFinalAddress()
        {
            try
            {
                strState = string.Empty;

                // Reads whichever code field is on screen for the country. When neither is shown,
                // strZipOrPostalCode keeps its previous value.
                if (et_addZipCode.IsShown)
                {
                    strZipOrPostalCode = et_addZipCode.Text.Trim();
                }
                else if (et_AddPostalCode.IsShown)
                {
                    strZipOrPostalCode = et_AddPostalCode.Text.Trim();
                }
                if (addSpinner_State.IsShown)
                {
                    // The summary uses the state name, not its code; position 0 (the header) gives
                    // an empty name.
                    strState = addSpinner_State.SelectedItemPosition != 0 ? addSpinner_State.SelectedItem.ToString() : string.Empty;
                }

                string[] addressParts = { et_addStreetAddress.Text, et_addStreetAddress2.Text, et_addCity.Text, strState, strZipOrPostalCode };
                FinalAddress = validation.GetFinalAddress(addressParts);

                tv_FinalAddress.Text = FinalAddress;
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
        /// <summary>
        /// Hides every installation-address error label without touching the entered values.
        /// </summary>
        public void DisableErrorList()
        {
            tv_addStreetAddress.Visibility = ViewStates.Gone;
            tv_addCity.Visibility = ViewStates.Gone;
            tv_addState.Visibility = ViewStates.Gone;
            tv_addZipCode.Visibility = ViewStates.Gone;
            tv_AddPostalCode.Visibility = ViewStates.Gone;
        }
        /// <summary>
        /// Blanks each field and hides the error label at the same index. If tvxt is shorter than
        /// fields, the out-of-range error is caught and the remaining fields are left as they were.
        /// </summary>
        private void ClearText(EditText[] fields, TextView[] tvxt)
        {
            try
            {
                for (int a = 0; a < fields.Length; a++)
                {
                    EditText currentField = fields[a];
                    TextView currentTvXt = tvxt[a];
                    currentField.Text = "";
                    currentTvXt.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }
        /// <summary>
        /// Reads the first CountryTaxidDetails entry for the tax-ID label and required flag, builds
        /// errorTaxRegID, and shows the mandatory marker when the mandatory resource contains the
        /// flag (made invisible otherwise, so the layout keeps its space).
        /// </summary>
        public void CheckTaxId_IsMandatory_SetTaxIdLabel()
        {
            try
            {
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null)
                {
                    if (configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails != null)
                    {
                        if (configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails.Count > 0)
                        {
                            strLabel_TaxRegID = configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails[0].CountryTaxIDLabel;
                            TaxIdmandatory = configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails[0].CountryTaxIDRequired;
                        }
                    }
                }

                // Example: an invalid-ID resource text R and the label L give the message "R L".
                errorTaxRegID = Resources.GetString(Resource.String.customer_add_regId_Invalid) + " " + strLabel_TaxRegID;
                if (Resources.GetString(Resource.String.Mandatory_ExistingCustomerAgreement).CaseInsensitiveContains(TaxIdmandatory))
                {
                    tv_regIdMandatorySymbol.Visibility = ViewStates.Visible;
                }
                else
                {
                    tv_regIdMandatorySymbol.Visibility = ViewStates.Invisible;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Validates the main and installation addresses, then runs the API city/state/zip check
        /// for US users. Both field checks run first, so errors appear in both sections at once; it
        /// returns false on any failure or exception.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> InstallationAddressValidationResponse()
        {
            bool isValidView = true;
            string errorMessage_zipCode = string.Empty;
            try
            {
                // The tax ID is validated only when it is mandatory; the state spinner is always
                // validated with the main address.
                if (Resources.GetString(Resource.String.Mandatory_ExistingCustomerAgreement).CaseInsensitiveContains(TaxIdmandatory))
                {
                    etArray = new EditText[] { et_taxRegId, et_customerName, et_streetAddress, et_city, et_zipCode, et_PostalCode };
                    tvArray = new TextView[] { tv_TaxRegId, tv_customerName, tv_streetAddress, tv_city, tv_zipCode, tv_PostalCode };
                }
                else
                {
                    etArray = new EditText[] { et_customerName, et_streetAddress, et_city, et_zipCode, et_PostalCode };
                    tvArray = new TextView[] { tv_customerName, tv_streetAddress, tv_city, tv_zipCode, tv_PostalCode };
                }
                spinArray = new Spinner[] { spinner_StateList };
                spintvArray = new TextView[] { tv_state };
                bool AddressValidation = validation.validate(etArray, tvArray, spinArray, spintvArray);

                // The installation group leaves out the second street line, so that line is never
                // required.
                etArray = new EditText[] { et_addStreetAddress, et_addCity, et_addZipCode, et_AddPostalCode };
                tvArray = new TextView[] { tv_addStreetAddress, tv_addCity, tv_addZipCode, tv_AddPostalCode };

                spinArray = new Spinner[] { addSpinner_State };
                spintvArray = new TextView[] { tv_addState };
                bool isInstallationAddressValid = validation.validate(etArray, tvArray, spinArray, spintvArray);

                if (AddressValidation == true)
                {
                    // The main zip or postal code is taken from whichever field the country layout
                    // shows, and saved for the address check and SubmitCreditPP.
                    if (et_zipCode.IsShown)
                    {
                        strZipOrPostalCode1 = et_zipCode.Text.Trim();
                    }
                    else if (et_PostalCode.IsShown)
                    {
                        strZipOrPostalCode1 = et_PostalCode.Text.Trim();
                    }
                    // Only when the US resource contains the country code does the service check
                    // city, state code and zip; a non-empty message is shown and fails validation.
                    if (Resources.GetString(Resource.String.US_Global_Name).Contains(strCountryCode))
                    {
                        AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.customer_add_CheckCallAPIvalidation));
                        var errorMessage = await creditAppCommonMethods.CheckAPI_InstallationAddressValidation(
                                Activity, et_city.Text, strStateCode, strZipOrPostalCode1);

                        errorMessage_zipCode = errorMessage;
                        if (!string.IsNullOrEmpty(errorMessage_zipCode))
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage_zipCode, false);
                            isValidView = false;
                        }
                        else
                        {
                            isValidView = true;
                        }
                    }
                    else
                    {
                        isValidView = true;
                    }
                }
                else
                {
                    isValidView = false;
                }
                if (true == isValidView)
                {
                    errorMessage_zipCode = string.Empty;
                    // An installation address with every field empty is optional. The errors
                    // raised for it by the earlier validate call are hidden, and the result stays
                    // true.
                    if (et_addStreetAddress.Text == "" && et_addCity.Text == "" && et_addZipCode.Text == ""
                    && et_AddPostalCode.Text == "" && addSpinner_State.SelectedItemPosition == 0)
                    {
                        DisableErrorList();
                        ShowFinalAddress();
                    }
                    else
                    {
                        if (isInstallationAddressValid)
                        {
                            // A valid installation address is collapsed into its summary before
                            // the US API check. The form is reopened only if that check returns a
                            // message.
                            ShowFinalAddress();
                            Show_Layouts_InstallationAddress(strShow_FinalInstallAddress);

                            if (Resources.GetString(Resource.String.US_Global_Name).Contains(strCountryCode))
                            {
                                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.customer_add_CheckCallAPIvalidation_InstallAddress));
                                var errorMessage = await creditAppCommonMethods.CheckAPI_InstallationAddressValidation(
                                Activity, et_addCity.Text, strAddStateCode, strZipOrPostalCode);

                                errorMessage_zipCode = errorMessage;

                                if (!string.IsNullOrEmpty(errorMessage_zipCode))
                                {
                                    Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                                    commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage_zipCode, false);
                                    isValidView = false;
                                }
                                else
                                {
                                    isValidView = true;
                                }
                            }
                            else
                            {
                                isValidView = true;
                            }
                        }
                        else
                        {
                            // A partly filled installation address with field errors stays open
                            // for correction.
                            Show_Layouts_InstallationAddress(strShow_EnterInstallAddress);
                            isValidView = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                isValidView = false;
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            return isValidView;
        }

        /// <summary>
        /// Shows exactly one of the search, add-customer, details or matches panels for the given
        /// key; unknown keys fall back to search without changing the matches panel.
        /// </summary>
        public void Show_Layouts(string strShowLayout)
        {
            try
            {
                if (strShowLayout == strShow_CustomerSearch)
                {
                    ly_customerSearch.Visibility = ViewStates.Visible;
                    ly_addCustomer.Visibility = ViewStates.Gone;
                    ly_CustomerDelails_Main.Visibility = ViewStates.Gone;
                    ly_CustomerMatches.Visibility = ViewStates.Gone;
                }
                else if (strShowLayout == strShow_AddNewCustomer)
                {
                    ly_customerSearch.Visibility = ViewStates.Gone;
                    ly_addCustomer.Visibility = ViewStates.Visible;
                    ly_CustomerDelails_Main.Visibility = ViewStates.Gone;
                    ly_CustomerMatches.Visibility = ViewStates.Gone;

                    // Shows or hides the postal, state and zip cards for both the main and the
                    // installation address according to the user's country.
                    creditAppCommonMethods.ShowHide_AddressFields_AsPerCountry(Activity, card_PostalCode, card_State, card_ZipCode);
                    creditAppCommonMethods.ShowHide_AddressFields_AsPerCountry(Activity, innerCard_PostalCode, innerCard_State, innerCard_ZipCode);
                }

                else if (strShowLayout == strShow_CustomerDetails)
                {
                    ly_CustomerDelails_Main.Visibility = ViewStates.Visible;
                    ly_customerSearch.Visibility = ViewStates.Gone;
                    ly_addCustomer.Visibility = ViewStates.Gone;
                    lyselectedPartner.Visibility = ViewStates.Gone;
                    ly_CustomerMatches.Visibility = ViewStates.Gone;
                }
                else if (strShowLayout == strShow_CustomerMatches)
                {
                    ly_CustomerMatches.Visibility = ViewStates.Visible;
                    ly_CustomerDelails_Main.Visibility = ViewStates.Gone;
                    ly_customerSearch.Visibility = ViewStates.Gone;
                    ly_addCustomer.Visibility = ViewStates.Gone;
                    lyselectedPartner.Visibility = ViewStates.Gone;
                }
                else
                {
                    ly_customerSearch.Visibility = ViewStates.Visible;
                    ly_addCustomer.Visibility = ViewStates.Gone;
                    ly_CustomerDelails_Main.Visibility = ViewStates.Gone;
                }

                // The selected-partner strip is shown only when partner search is on and the
                // details panel is not the one showing.
                if ((CreditAppCommon.ShowFrag_PartnerSearch == true) && (strShowLayout != strShow_CustomerDetails))
                {
                    lyselectedPartner.Visibility = ViewStates.Visible;
                }
                else
                {
                    lyselectedPartner.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Shows one of the three installation-address states: the add button, the entry form, or
        /// the final summary. A key that matches none of them leaves the panel unchanged.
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
            }
            if (strShowLayout == strShow_FinalInstallAddress)
            {
                ly_installAddress_finalAddShow.Visibility = ViewStates.Visible;
                ly_addDiffAddress_addButton.Visibility = ViewStates.Gone;
                ly_installationAddress_enterData.Visibility = ViewStates.Gone;
            }

        }
        /// <summary>
        /// Creates the fragment with an empty arguments bundle.
        /// </summary>
        public static CustomerSearchFragment NewInstance()
        {
            var frag1 = new CustomerSearchFragment { Arguments = new Bundle() };
            return frag1;
        }
        /// <summary>
        /// When the pager makes this page visible, it resets the fragment to the search panel and
        /// clears the query, the results, the first-event flags and every saved state and zip code.
        /// </summary>
        public override bool UserVisibleHint
        {
            get
            {
                return base.UserVisibleHint;
            }
            set
            {
                base.UserVisibleHint = value;
                if (value == true)
                {
                    try
                    {
                        UtilMethods.ResetTimer(Activity);

                        if (CreditAppCommon.PartnerName != null)
                        {
                            tv_CustSearchSelectedPartner.Text = CreditAppCommon.PartnerName;
                        }

                        Show_Layouts(strShow_CustomerSearch);
                        sv_SearchCust.SetQuery("", false);
                        // Focus is turned off while the query is cleared and the keyboard hidden,
                        // then turned back on so the search box can be tapped again.
                        sv_SearchCust.Focusable = false;
                        lv_SearchCust.Visibility = ViewStates.Gone;
                        status_spinnerStateSelected = status_spinnerAddStateSelected = Status_TotalFinanceTextChanged = false;
                        strZipOrPostalCode = strState = strStateCode = strAddStateCode = strZipOrPostalCode1 = string.Empty;
                        HideKeyboard();

                        sv_SearchCust.Focusable = true;

                        moveScrollToUp();
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(Activity, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the tax-ID label and required flag from the first CountryTaxidDetails entry, using
        /// the Unique_Identifier_label resource when the configured label is empty.
        /// </summary>
        public void GetConfigResponse()
        {
            try
            {
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null)
                {
                    if (configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails != null)
                    {
                        if (configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails.Count > 0)
                        {
                            strLabel_TaxRegID = configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails[0].CountryTaxIDLabel;
                            if (string.IsNullOrEmpty(strLabel_TaxRegID))
                            {
                                strLabel_TaxRegID = Resources.GetString(Resource.String.Unique_Identifier_label);
                            }
                            TaxIdmandatory = configSettingsResponse.ConfigurationDataset.Credit.CountryTaxidDetails[0].CountryTaxIDRequired;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Posts a full scroll-up of the add-customer panel, so it runs after any pending layout
        /// changes.
        /// </summary>
        public void moveScrollToUp()
        {
            try
            {
                scroll_AddCustomer.Post(() => scroll_AddCustomer.FullScroll(FocusSearchDirection.Up));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
    }

}
