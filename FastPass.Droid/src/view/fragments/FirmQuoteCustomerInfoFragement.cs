/*
 * Collects a customer's first name, last name, email and phone, either typed in or picked from a
 * spinner of contacts fetched from the server, and sends them in an e-signature request.
 * OnCreateView binds the controls, reads the credit application, FAM, quote and template ids from
 * the fragment arguments, loads the device config and starts LoadCustomerDataAsync without
 * awaiting it. Picking a contact fills and locks the four fields. Save copies them into string
 * fields, ValidateFormAsync checks them, and SubmitSignatureAsync builds the request from the
 * transactionDetail and sourceEntryPerson that getConfigResponse refreshes. Both service calls
 * retry in a loop that runs while SellaRen.isAuthenticated is true and re-authenticates on a null
 * response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using Android.App;
using Android.Content.Res;
using Android.Locations;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Speech.Tts;
using Android.Speech;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;


using ALRITRO.Droid.Utility;
using ALRITRO.Resources.Values.Resw;

using Newtonsoft.Json;

using SellaRen = FastPass.Utilities.SellaRen;

/// <summary>
/// This fragment is to get the customer info like firstname, lastname email and phone number to save and/ or email the signature
/// </summary>
namespace FastPass.Droid.view.fragments
{
    public class FirmQuoteCustomerInfoFragement : Android.Support.V4.App.Fragment
    {
        FirmQuoteGetCustomerContactsResponse customerContactResponse = new FirmQuoteGetCustomerContactsResponse();
        /// <summary>
        /// Tag passed with every click event this fragment logs.
        /// </summary>
        public static String TAG = "FirmQuote CustomerInfo";
        public View view;


        Spinner sp_customercontact;
        EditText edt_firstName, edt_lastName, edt_email, edt_phone;
        TextView tv_err_firstname, tv_err_lastname, tv_err_email, tv_err_phone;
        Switch docSwitch;
        TextView tvSave, tvCancel, tv_countrycode;
        HPProgressBar hPProgressBar;
        private HPSpinnerAdapter adapter;

        ConfigSettingsResponse configSettingsResponse = new ConfigSettingsResponse();
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();

        /// <summary>
        /// Filled from the edit fields by SavinfoAsync and read by ValidateFormAsync, so validation
        /// sees the text as it was at the moment Save was tapped.
        /// </summary>
        string strFirstName, strLastName, strEmailId, strPhone;
        ValidationAll validation = new ValidationAll();

        /// <summary>
        /// Entry i here is spinner position i + 1, because position 0 holds the select prompt. The
        /// list is replaced only when the server returns at least one contact, so otherwise it
        /// stays empty.
        /// </summary>
        List<CustomerContact> customersList = new List<CustomerContact>();
        private CommonErrorMessages commonErrorMessages;
        String strCountryCode, strUserId, strUsername;

        /// <summary>
        /// Read from the fragment arguments in OnCreateView. They stay 0 when no arguments are set,
        /// and Bundle.GetLong also gives 0 for a missing key. All four are forwarded unchanged into
        /// the e-signature request.
        /// </summary>
        long creditAppId, famId, quoteNumber, alternateTempId;

        RelativeLayout switchLayout;
        CardView card_spin;

        /// <summary>
        /// calls when ever a new instance is called for this fragment.
        /// </summary>
        /// <param name="savedInstanceState"></param>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        /// <summary>
        /// This is fragment class and returns a view instance.
        /// </summary>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            view = inflater.Inflate(Resource.Layout.firmquote_custsignaturefragment, container, false);

            try
            {
                // Must run before the calls that follow, since they all use the controls it
                // assigns. If anything here throws, control jumps to the catch and the spinner and
                // Save handlers below are never wired.
                FindIds(); // To get the Ids of the various controls.
                setFonts();
                setLocalization();


                // Created before LoadCustomerDataAsync, because GetCustomerContacts shows this
                // progress bar straight away.
                hPProgressBar = new HPProgressBar(Activity);

                commonErrorMessages = CommonErrorMessages.Instance;
                // Prefixes the numeric phone code with a plus sign, so a code of 44 is shown as
                // "+44".
                tv_countrycode.Text = "+" + UtilMethods.GetCountryBasedPhoneCode().ToString();

                Bundle arguments = this.Arguments;
                if (arguments != null)
                {
                    creditAppId = arguments.GetLong("creditAppId");
                    famId = arguments.GetLong("famId");
                    quoteNumber = arguments.GetLong("quoteNumber");
                    alternateTempId = arguments.GetLong("tempid");
                }

                // Must be assigned before the next call, because GetCustomerContacts reads its
                // TransactionDetail synchronously before its first await. If this is null, that
                // read throws and the exception is logged inside GetCustomerContacts.
                configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                // Not awaited, so OnCreateView returns once the contact request is pending, and
                // the spinner is filled later when the response arrives. Exceptions are caught and
                // logged inside the task.
                LoadCustomerDataAsync();
                // Null-safe, so a missing ConfigurationDataset does not skip the spinner and
                // Save handlers wired below.
                var adobeResponse = configSettingsResponse?.ConfigurationDataset?.Adobe;

                sp_customercontact.ItemSelected += spinner_CustomerSelected;

                // SavinfoAsync is not awaited, so a second tap can start another validation and
                // submission while the first is still running.
                tvSave.Click += (sender, e) =>
                {
                    SavinfoAsync(sender, e);
                };

            }

            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

            UtilMethods.ResetTimer(Activity);
            return view;
        }



        /// <summary>
        /// load customer data into the spinner.
        /// </summary>
        /// <returns></returns>
        private async Task LoadCustomerDataAsync()
        {
            // Control only reaches the spinner setup after GetCustomerContacts ends, whether it
            // succeeded, showed an error dialog or logged an exception.
            try
            {

                await GetCustomerContacts();//get customer contacts

                // For contacts Ann Lee and Bo Kim, the spinner items become the prompt, "Ann Lee"
                // and "Bo Kim", so position 2 maps to customersList[1].
                if (customersList.Count > 0)
                {
                    List<string> customer = new List<string>();
                    customer = customersList.Select(o => o.FirstName + " " + o.LastName).ToList();
                    customer.Insert(0, UtilMethods.GetLocalizationString(Activity.GetString((EsignatureResource.AccountInfo)), Activity.GetString(CommonResource.Select)));// "Select"

                    adapter = new HPSpinnerAdapter(Activity, customer.ToArray());
                    sp_customercontact.Adapter = adapter;
                }
                else
                {
                    // With no contacts, including after a failed fetch, the picker card is hidden
                    // and the user can only type the details.
                    card_spin.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }


        /// <summary>
        /// Position 0 is the prompt and leaves the fields editable. Any other position p loads
        /// customersList[p - 1] into the fields and disables them, so the submitted values match
        /// the server contact.
        /// </summary>
        void spinner_CustomerSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                Spinner customerSpinner = (Spinner)sender;

                if 
                        (e.Position != 0)
                {
                    var customer = customersList[e.Position - 1];
                    edt_firstName.Enabled = false;
                    edt_lastName.Enabled = false;
                    edt_email.Enabled = false;
                    edt_phone.Enabled = false;

                    edt_firstName.Text = customer.FirstName;
                    edt_lastName.Text = customer.LastName;
                    edt_email.Text = customer.EmailAddress;
                    edt_phone.Text = customer.PhoneNumber;
                }
                else
                {
                    // Going back to the prompt re-enables the fields but keeps the text of the
                    // last picked contact, which the user can then edit.
                    edt_firstName.Enabled = true;
                    edt_lastName.Enabled = true;
                    edt_email.Enabled = true;
                    edt_phone.Enabled = true;

                }

            }

            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }

        }


        /// <summary>
        /// Runs on every Save tap and hands off to ValidateFormAsync, which decides whether a
        /// request is sent.
        /// </summary>
        private async Task SavinfoAsync(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, GetString(Resource.String.click_firmquote_signsave));

                strFirstName = edt_firstName.Text;
                strLastName = edt_lastName.Text;
                strEmailId = edt_email.Text;
                // Spaces and hyphens are removed before validation, so "555-123 4567" becomes
                // "5551234567".
                strPhone = edt_phone.Text.Replace(" ", string.Empty).Replace("-", string.Empty);

                await ValidateFormAsync();

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Shows a progress dialog, then loops: it refreshes config, sends the request, and stops
        /// on any non-null response or once a null response arrives while authenticated. The
        /// returned string is always null.
        /// </summary>
        private async Task<string> SubmitSignatureAsync(string firstName, string lastName, string email, string phoneNumber, long creditappId, long famId, long quoteNumber, long alternateTemplateId)
        {
            hPProgressBar.ShowProgress(Activity, GetString(Resource.String.services_not_available_loading), false);
            try
            {
                do
                {
                    UtilMethods.ResetTimer(Activity);
                    // Refreshes transactionDetail and sourceEntryPerson from the device config
                    // before each attempt, so a retry after re-authentication uses current values.
                    getConfigResponse();
                    ESignatureService eSignatureService = new ESignatureService();
                    EsignatureRequest esignatureRequest = new EsignatureRequest();
                    CustomerSignatoryApprover approver = new CustomerSignatoryApprover();
                    // FamID and AlternateTypeTemplateID are sent from famId and
                    // alternateTemplateId. UseAdobeEsign follows the switch.
                    // ValidateFormAsync only lets through a phone number that long.Parse can read.
                    esignatureRequest = new EsignatureRequest { TransactionDetail = transactionDetail, SourceEntryPerson = sourceEntryPerson, CustomerSignatoryApprover = new CustomerSignatoryApprover { FirstName = firstName, LastName = lastName, Email = email, Country = UtilMethods.GetUserCountryCode(), PhoneCountryCode = UtilMethods.GetCountryBasedPhoneCode(), PhoneNumber = long.Parse(phoneNumber) }, CreditApplicationID = creditappId, FamID = famId, QuoteNumber = quoteNumber, DocumenttoCustomer = true, PaymentDelegationFlag = false, UseAdobeEsign = docSwitch.Checked, AlternateTypeTemplateID = alternateTemplateId };

                    AppLoggerDroid.ServicePayload(GetString(Resource.String.service_call_email_client), esignatureRequest, Activity);

                    // Cookies are looked up for the e-signature endpoint so the stored session is
                    // sent with the request.
                    Uri eSignRequestUri = new Uri(SellaRen.esignatureUri);
                    CookieContainer cookieContainer = UtilMethods.GetCookiesFromDevice(eSignRequestUri);

                    // The progress bar is dismissed once a response arrives. A retry after
                    // re-authentication does not show it again.
                    EsignatureResponse eSignResponse = await eSignatureService.GetResponse(esignatureRequest, cookieContainer);

                    hPProgressBar.DismissProgres();
                    string validationMessage = "";


                    if (eSignResponse != null)
                    {
                        // A non-null response ends the loop. Success shows a confirmation alert,
                        // and failure shows the text of the first validation entry.
                        if (eSignResponse.TransactionResult.ResultSuccess)
                        {
                            var commonMethods = new CreditAppCommonMethods();
                            commonMethods.ShowAlertDialog(Activity, UtilMethods.GetLocalizationString(Activity.GetString(Resource.String.success), Activity.GetString(CommonResource.Success)), "", false);

                            break;
                        }
                        else
                        {
                            // Only Validation[0] is read, so this line assumes a failed result
                            // carries at least one validation entry. If the list is empty, the
                            // outer catch logs the exception.
                            validationMessage = eSignResponse.TransactionResult.Validation[0].ValidationText;
                            commonErrorMessages.ShowErrorAlertDialog(Activity, validationMessage, false);

                            break;
                        }

                    }
                    else
                    {
                        // A null response while unauthenticated triggers one re-authentication. If
                        // that succeeds, the loop sends again. If it fails, the loop ends and the
                        // check after the loop shows the server-not-reachable dialog. A null
                        // response while already authenticated shows that dialog at once and
                        // stops.
                        if (!SellaRen.isAuthenticated)
                        {
                            UtilMethods utilMethods = new UtilMethods();
                            SellaRen.isAuthenticated = await utilMethods.ReAuthenticate();
                        }
                        else
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Activity.GetString(Resource.String.server_not_reachable_title), Resources.GetString(Resource.String.server_not_reachable_message)), true);
                            break;
                        }
                    }

                } while (SellaRen.isAuthenticated);



                //if authentication is still false
                if (!SellaRen.isAuthenticated)
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Activity.GetString(Resource.String.server_not_reachable_title), Resources.GetString(Resource.String.server_not_reachable_message)), true);

            }
            catch (Exception ex)
            {
                // The progress bar is dismissed here too, so an exception does not leave it on
                // screen.
                hPProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }


            return null;
        }


        /// <summary>
        /// Checks every field before deciding, so several error labels can appear together. Focus
        /// ends on the last failing field. The request is sent only when all checks pass.
        /// </summary>
        public async Task ValidateFormAsync()
        {
            try
            {
                String expression = "\\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\\Z";

                bool isEmail = System.Text.RegularExpressions.Regex.IsMatch(strEmailId, expression, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                bool isFormValidated = true;


                if (TextUtils.IsEmpty(strFirstName))
                {
                    edt_firstName.RequestFocus();
                    tv_err_firstname.Visibility = ViewStates.Visible;
                    isFormValidated = false;
                }
                if (TextUtils.IsEmpty(strLastName))
                {
                    edt_lastName.RequestFocus();
                    tv_err_lastname.Visibility = ViewStates.Visible;
                    isFormValidated = false;
                }
                if (TextUtils.IsEmpty(strEmailId) || !isEmail)
                {
                    edt_email.RequestFocus();
                    tv_err_email.Visibility = ViewStates.Visible;
                    isFormValidated = false;
                }
                // long.TryParse here guarantees the later long.Parse in SubmitSignatureAsync
                // succeeds. For example, "555abc" fails, and so does a string of more than 19
                // digits because it overflows. This branch returns early, but the name, last-name
                // and email labels set above stay visible.
                if (TextUtils.IsEmpty(strPhone) || !long.TryParse(strPhone, out _))
                {
                    edt_phone.RequestFocus();
                    tv_err_phone.Visibility = ViewStates.Visible;
                    isFormValidated = false;
                    return;
                }


                // Reached only when the phone check passed, so this flag is false only when a name
                // or email check failed.
                if (isFormValidated)
                {

                    await SubmitSignatureAsync(strFirstName, strLastName, strEmailId, strPhone, creditAppId, famId, quoteNumber, alternateTempId);
                }
            }

            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }


        /// <summary>
        /// Shows a progress bar, requests the contacts for creditAppId, and stores a non-empty
        /// result in customersList. It follows the same retry and re-authentication rules as
        /// SubmitSignatureAsync.
        /// </summary>
        public async Task GetCustomerContacts()
        {
            try
            {
                UtilMethods.ResetTimer(Activity);
                hPProgressBar.ShowProgress(Activity, "", false);

                do
                {
                    CookieContainer cookieContainer = new CookieContainer(); // CookieContainer for the request that will be submitted.
                    Uri testDriveRequestUri = new Uri(SellaRen.GetCustomerContactsUri); //get the request Uri 
                    cookieContainer = UtilMethods.GetCookiesFromDevice(testDriveRequestUri); // get the required cookies.

                    // Taken straight from the config loaded in OnCreateView, not through
                    // getConfigResponse. SubmitSignatureAsync later replaces this value.
                    transactionDetail = configSettingsResponse.TransactionDetail;

                    FirmQuoteGetCustomerContactsRequest req = new FirmQuoteGetCustomerContactsRequest
                    {
                        TransactionDetail = transactionDetail,
                        SourceEntryPerson = UtilMethods.GetSourceEntryPerson(),
                        CreditAPPID = creditAppId
                    };

                    AppLoggerDroid.ServicePayload(GetString(Resource.String.service_call_get_customer_contacts), req, Activity);

                    // This local hides the field of the same name, so the field itself is never
                    // updated by this call.
                    FirmQuoteGetCustomerContactsResponse customerContactResponse = new FirmQuoteGetCustomerContactsResponse();

                    //__________SERVICE CALL_________

                    FirmQuoteService firmQuoteService = new FirmQuoteService();
                    customerContactResponse = await firmQuoteService.GetCustomerContacts(req, cookieContainer);

                    hPProgressBar.DismissProgres();

                    // Any non-null response ends the method, even one without contacts. In that
                    // case customersList keeps its empty value and the spinner card is hidden.
                    if (customerContactResponse != null)
                    {
                        if (customerContactResponse.CustomerContact != null)
                        {
                            if (customerContactResponse.CustomerContact.Count > 0)
                            {
                                customersList = customerContactResponse.CustomerContact;
                            }
                        }
                        return;
                    }
                    else
                    {
                        //if the authentication response is false, then re-authenticate the UserName and Password.
                        if (!SellaRen.isAuthenticated)
                        {
                            // After a successful re-authentication the loop repeats the request.
                            // After a failed one the loop ends and the dialog below is shown.
                            UtilMethods utilMethods = new UtilMethods();
                            SellaRen.isAuthenticated = await utilMethods.ReAuthenticate();
                        }
                        else
                        {
                            commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.server_not_reachable_title), Resources.GetString(Resource.String.server_not_reachable_message)), true);
                            break;
                        }
                    }

                } while (SellaRen.isAuthenticated);

                //if authentication is still false
                if (!SellaRen.isAuthenticated)
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.server_not_reachable_title), Resources.GetString(Resource.String.server_not_reachable_message)), true);

            }
            catch (Exception ex)
            {
                hPProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }
        /// <summary>
        /// Binds every control from the inflated view and wires live validation and the Cancel
        /// button. It must run after view is assigned in OnCreateView.
        /// </summary>
        private void FindIds()
        {
            try
            {
                sp_customercontact = view.FindViewById<Spinner>(Resource.Id.sp_customercontact);

                edt_firstName = view.FindViewById<EditText>(Resource.Id.edt_firstname);
                edt_lastName = view.FindViewById<EditText>(Resource.Id.edt_lastname);
                edt_email = view.FindViewById<EditText>(Resource.Id.edt_email);
                edt_phone = view.FindViewById<EditText>(Resource.Id.edt_phone);

                tvSave = view.FindViewById<TextView>(Resource.Id.tv_save);
                tvCancel = view.FindViewById<TextView>(Resource.Id.tv_cancel);
                docSwitch = view.FindViewById<Switch>(Resource.Id.switch_docuSign);
                switchLayout = view.FindViewById<RelativeLayout>(Resource.Id.switchlayout);
                card_spin = view.FindViewById<CardView>(Resource.Id.card_spincustomerinfo);

                tv_countrycode = view.FindViewById<TextView>(Resource.Id.tv_countrycode);

                tv_err_firstname = view.FindViewById<TextView>(Resource.Id.txt_err_customerfirstname);
                tv_err_lastname = view.FindViewById<TextView>(Resource.Id.txt_err_customerlastname);
                tv_err_email = view.FindViewById<TextView>(Resource.Id.txt_err_customeremail);
                tv_err_phone = view.FindViewById<TextView>(Resource.Id.txt_err_customerphone);

                // Each edit re-runs validateUserInput on that field with its error label, so an
                // error label can update while the user is typing.
                edt_firstName.AfterTextChanged += ((s, e) =>
                {
                    validation.validateUserInput(edt_firstName, tv_err_firstname, null, null);
                });
                edt_lastName.AfterTextChanged += ((s, e) =>
                {
                    validation.validateUserInput(edt_lastName, tv_err_lastname, null, null);
                });
                edt_email.AfterTextChanged += ((s, e) =>
                {
                    validation.validateUserInput(edt_email, tv_err_email, null, null);
                });
                edt_phone.AfterTextChanged += ((s, e) =>
                {
                    validation.validateUserInput(edt_phone, tv_err_phone, null, null);
                });

                // This handler runs later, outside this try block, so an exception in it is not
                // caught here.
                tvCancel.Click += delegate
                    {
                        AppLoggerDroid.GetEvent(Activity, TAG, GetString(Resource.String.click_firmquote_signcancel));

                        // Assumes the host activity is MainActivity. Any other host makes this
                        // cast throw.
                        MainActivity mainActivity = (MainActivity)this.Context;
                        mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(this.Context.GetString(Resource.String.creditHistory), this.Context.GetString(CommonResource.Forms));
                        FirmquotepagerFragment.title.Text = UtilMethods.GetLocalizationString(this.Context.GetString(Resource.String.signature_title), this.Context.GetString(EsignatureResource.Sign));
                        // Resets the static acceptance flag on the item adapter before leaving, so
                        // the earlier screen starts again from not accepted.
                        FirmQuoteItemAdapter.IsAccepted = false;
                        // Pops synchronously, so this fragment is removed before the handler
                        // returns.
                        mainActivity.SupportFragmentManager.PopBackStackImmediate();

                    };
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Each hint, button label and error label is built by UtilMethods.GetLocalizationString
        /// from an app string resource paired with a resource from the shared resource classes.
        /// </summary>
        private void setLocalization()
        {
            try
            {
                edt_firstName.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.firmquote_FirstName), Resources.GetString(EsignatureResource.FirstName));
                edt_lastName.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.firmquote_Lastname), Resources.GetString(EsignatureResource.LastName));
                edt_email.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.firmquote_Email), Resources.GetString(EsignatureResource.Email));
                edt_phone.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.firmquote_Phonenum), Resources.GetString(EsignatureResource.Phone_Number));
                tvSave.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.firmquote_Saveandemail), Resources.GetString(AccountResource.Save));
                tvCancel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.firmquote_Cancel), Resources.GetString(AccountResource.Cancel));
                // The error label texts are set only once, here. ValidateFormAsync and the
                // text-change handlers only show or hide them.
                tv_err_firstname.Text = UtilMethods.GetLocalizationString(this.Activity.GetString(Resource.String.firmquote_FirstName_invalid), this.Activity.GetString(EsignatureResource.First_Name));
                tv_err_lastname.Text = UtilMethods.GetLocalizationString(this.Activity.GetString(Resource.String.firmquote_Lastname_invalid), this.Activity.GetString(EsignatureResource.Last_Name));
                tv_err_email.Text = UtilMethods.GetLocalizationString(this.Activity.GetString(Resource.String.emailid_invalid), this.Activity.GetString(EsignatureResource.Email));
                tv_err_phone.Text = UtilMethods.GetLocalizationString(this.Activity.GetString(Resource.String.imgNoItemMsgPhone), this.Activity.GetString(EsignatureResource.Phone_Number));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Applies the medium bold font named in resources to the four input fields and the Save
        /// and Cancel buttons. Other text keeps the font set in the layout.
        /// </summary>
        public void setFonts()
        {
            try
            {
                string typeface = Resources.GetString(Resource.String.font_name_medium_bold);

                EditText[] editTexts = { edt_firstName, edt_lastName, edt_email, edt_phone  };
                CustomFontMethods.ApplyFonts_EditText(typeface, editTexts);

                TextView[] textViews = { tvSave, tvCancel };
                CustomFontMethods.ApplyFonts_TextView(typeface, textViews);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// No arguments bundle is attached, so a fragment made this way sends ids of 0 unless the
        /// caller sets Arguments before the fragment is shown.
        /// </summary>
        public static FirmQuoteCustomerInfoFragement NewInstance()
        {

            FirmQuoteCustomerInfoFragement fragment = new FirmQuoteCustomerInfoFragement { };
            return fragment;
        }

        /// <summary>
        /// Called before each e-signature attempt. It updates transactionDetail and
        /// sourceEntryPerson only where the stored config has the needed parts, and otherwise keeps
        /// their previous values.
        /// </summary>
        public void getConfigResponse()
        {
            try
            {
                // This local hides the field of the same name, so the config kept from
                // OnCreateView is not replaced.
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();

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
                            UserProfile userProfile = configSettingsResponse.ConfigurationDataset.UserProfile;
                            // Sets the partner supplier id on the transactionDetail that was just
                            // read, using the user profile, before it goes into the request.
                            transactionDetail.PartnerSupplierId = UtilMethods.GetFamPartnerId_forFAM(Application.Context, userProfile);
                        }
                        // The source entry person is refreshed only when ConfigurationDataset is
                        // present, even if UserProfile is missing.
                        sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                    }
                }

            }
            catch (Exception ex)
            {
                // Logs through Application.Context rather than Activity, so logging still works if
                // this runs while the fragment is detached.
                AppLoggerDroid.TrackErrorWithException(Application.Context, ex);
            }
        }
    }
}
