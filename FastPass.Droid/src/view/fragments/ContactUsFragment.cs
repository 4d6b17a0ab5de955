/*
 * Shows a contact form with a subject field, a comments field with a live character counter, and
 * submit and cancel buttons. OnCreateView inflates the layout, binds the views, applies fonts,
 * loads the device config and wires the handlers. It then localizes the labels, including those on
 * the host MainActivity. On submit, the code checks that comments are present and the network is
 * available, then SendMailAsync posts a ContactUsRequest built from config data, with the stored
 * cookies for the contact endpoint. The service's success or failure reply is shown in a dialog, a
 * null reply can lead to re-authentication and a retry, and cancel simply goes back.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Text;
using System.Net;
using FastPass.Localizations;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    public class ContactUsFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Replaced in OnCreateView with the config stored on the device, and SendMailAsync reads
        /// the transaction detail and user profile from it.
        /// </summary>
        ConfigSettingsResponse configSettingsResponse = new ConfigSettingsResponse();
        private TextView btn_submit, btn_cancel;
        private EditText edit_subject, edit_comments;
        private TextView tv_chars, tv_subject, tv_comments, tv_label, tv_mainlabel;
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        HPProgressBar hpProgressBar;

        private View view;
        CommonErrorMessages commonErrorMessages;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // ResetTimer is called again at the end of OnCreateView and at the start of each send.
            UtilMethods.ResetTimer(this.Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.view = inflater.Inflate(Resource.Layout.fragmentcontactus, container, false);

            // GetId must run before ApplyFonts, the handler wiring and setLocalization, because
            // all of them use the view fields it fills.
            GetId();
            ApplyFonts();

            hpProgressBar = new HPProgressBar(this.Activity);
            commonErrorMessages = CommonErrorMessages.Instance;
            configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();

            // Counter shows the current length over 255, e.g. 40 typed characters give "40/255",
            // and this code only displays that limit.
            edit_comments.AfterTextChanged += (sender,e) =>
            {
                if (edit_comments.Text != null)
                {
                    tv_chars.Text = edit_comments.Text.Length.ToString() + "/255";
                }
            };
            btn_cancel.Click += Btn_cancel_Click;
            // The event handler doesn't await the returned task, and SendMailAsync catches and
            // logs its own exceptions.
            btn_submit.Click += (sender, e) =>
            {
                Btn_submit_ClickAsync(sender, e);

            };
            setLocalization();
            UtilMethods.ResetTimer(this.Activity);
            return view;
        }

        private async System.Threading.Tasks.Task Btn_submit_ClickAsync(object sender, EventArgs e)
        {
            String font_path = CustomFontMethods.GetCustomFont_stringPath(Android.App.Application.Context.Resources.GetString(Resource.String.font_OpenSans_Medium));
            CustomFontFaceSpan typefaceSpan = new CustomFontFaceSpan(font_path);
            String error_message = "";
            String comments = edit_comments.Text;
            // Only comments are required, so an empty subject is still sent, as just "Mobile
            // App-".
            if (TextUtils.IsEmpty(edit_comments.Text))
            {
                edit_comments.RequestFocus();
                error_message = UtilMethods.GetLocalizationString(Activity.GetString(Resource.String.Generic_ErrHdr), Activity.GetString(Resource.String.TxtCommentsRequired));
                commonErrorMessages.ShowErrorAlertDialog(Activity, error_message, false);
            }
            else if (UtilMethods.IsNetworkAvailable(Activity))
            {
                await SendMailAsync(comments);
            }
            else
            {
                commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Generic_ErrNoIntHdr), GetString(Resource.String.TxtCheckInternet)), false);
            }
        }
        private async Task<string> SendMailAsync(string comments)
        {
            // Shown before the try so that both the normal path and the catch can dismiss it.
            hpProgressBar.ShowProgress(this.Activity, "", false);
            try
            {
                UtilMethods.ResetTimer(this.Activity);
                ContactUsService contactusService = new ContactUsService();
                ContactUsRequest mailrequest = new ContactUsRequest();
                transactionDetail = configSettingsResponse.TransactionDetail;

                // On a non-null response, the loop shows the result and returns. On a null
                // response with the session flagged as not authenticated, it re-authenticates and
                // retries while that succeeds. It leaves the loop by break when the session was
                // already flagged as authenticated, or when re-authentication returns false.
                do
                {
                    var userRole = UtilMethods.GetUserAccessLevelId_fromConfig();
                    // The partner id is recomputed on every pass and written into
                    // transactionDetail before the request is built.
                    transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerId_forFAM(Activity, configSettingsResponse.ConfigurationDataset.UserProfile, "4767774861");

                    // ToEmail comes from the user profile, and a null UserProfile throws and is
                    // caught and logged. The subject is prefixed, so "Login" is sent as "Mobile
                    // App-Login".
                    ContactUsRequest contactUsRequest = new ContactUsRequest
                    {
                        TransactionDetail = transactionDetail,
                        SourceEntryPerson = UtilMethods.GetSourceEntryPerson(),
                        ToEmail = configSettingsResponse.ConfigurationDataset.UserProfile.ContactUsEmail,
                        Subject = "Mobile App-" + edit_subject.Text,
                        Body = comments,
                    };
                    AppLoggerDroid.ServicePayload(GetString(Resource.String.Event_ContactUsRequest), contactUsRequest, Activity);

                    // Cookies stored on the device for the contact endpoint go with the request.
                    Uri uri = new Uri(SellaRen.ContactUsUri);
                    CookieContainer cookies = UtilMethods.GetCookiesFromDevice(uri);

                    ContactUsResponse contactUsResponse = await contactusService.SendMail(contactUsRequest, cookies);

                    // Dismissed after every attempt, so a retry after re-authentication runs with
                    // no progress bar shown.
                    hpProgressBar.DismissProgres();


                    if (contactUsResponse != null)
                    {
                        if (contactUsResponse.TransactionResult.ResultSuccess)
                        {
                            CreditAppCommonMethods creditAppCommonMethods = new CreditAppCommonMethods();
                            creditAppCommonMethods.ShowAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Generic_ThanksHdr), Resources.GetString(Resource.String.ContactUsmoreInfoReqSubmit)), "", false, true);
                        }
                        else
                        {
                            // Only the first validation message is shown, and an empty Validation
                            // list would throw and be logged by the catch.
                            var errorMessage = contactUsResponse.TransactionResult.Validation[0].ValidationText;
                            commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage, false);
                        }
                        return null;
                    }
                    else
                    {
                        // A null response triggers re-authentication only when the shared flag
                        // says the session isn't authenticated, and the loop condition then
                        // decides whether to retry.
                        if (!SellaRen.isAuthenticated)
                        {
                            UtilMethods utilMethods = new UtilMethods();
                            SellaRen.isAuthenticated = await utilMethods.ReAuthenticate();
                            continue;
                        }
                        break;
                    }

                } while (SellaRen.isAuthenticated);

                // Reached when the response was null and either the session was already flagged as
                // authenticated or re-authentication returned false.
                commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Activity.GetString(Resource.String.Generic_ErrHdr), Resources.GetString(Resource.String.Err_480)), false);
            }

            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
            }
            return null;
        }
        private void Btn_cancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves the form the same way the device back button does.
            Activity.OnBackPressed();
        }
        private void GetId()
        {
            btn_submit = view.FindViewById<TextView>(Resource.Id.btn_submit);
            btn_cancel = view.FindViewById<TextView>(Resource.Id.btn_cancel);
            edit_subject = view.FindViewById<EditText>(Resource.Id.edit_subject);
            edit_comments = view.FindViewById<EditText>(Resource.Id.edit_comments);
            tv_chars = view.FindViewById<TextView>(Resource.Id.tv_chars);
            tv_comments = view.FindViewById<TextView>(Resource.Id.tv_comments);
            tv_subject = view.FindViewById<TextView>(Resource.Id.tv_subject);
            tv_label = view.FindViewById<TextView>(Resource.Id.tv_label);
            tv_mainlabel = view.FindViewById<TextView>(Resource.Id.tv_mainlabel);
        }

        /// <summary>
        /// Arguments bundle is empty, because the fragment reads everything it needs from the
        /// device config.
        /// </summary>
        public static ContactUsFragment NewInstance()
        {
            var ContactUsFrag = new ContactUsFragment { Arguments = new Bundle() };

            return ContactUsFrag;
        }

        public void ApplyFonts()
        {
            string MEDIUM = Resources.GetString(Resource.String.font_OpenSans_Medium);
            string SEMIBOLD = Resources.GetString(Resource.String.font_OpenSans_SemiBold);
            string BOLD = Resources.GetString(Resource.String.font_OpenSans_Bold);
            string REGULAR = Resources.GetString(Resource.String.font_OpenSans_Regular);

            //Apply fonts for Edit Texts
            var editTexts = new EditText[] { edit_comments, edit_subject };
            CustomFontMethods.ApplyFonts_EditText(MEDIUM, editTexts);

            //Apply fonts for Text views with Regular/Medium style fonts.
            var MediumTextViewList = new[] { tv_subject, tv_comments, btn_submit, btn_cancel, tv_chars };
            var RegularTextViewList = new[] { tv_label, };
            var BoldTextviewlist = new[] { tv_mainlabel, };

            CustomFontMethods.ApplyFonts_TextView(REGULAR, RegularTextViewList);
            CustomFontMethods.ApplyFonts_TextView(MEDIUM, MediumTextViewList);
            CustomFontMethods.ApplyFonts_TextView(REGULAR, BoldTextviewlist);
        }
        private void setLocalization()
        {
            try
            {


                var configsettings = UtilMethods.GetConfigSettingsFromDevice();
                // The config's localization list is loaded before the label lookups below, so they
                // use it.
                LocalizationData.SetLocalizationFromConfig(
                configsettings.ConfigurationDataset.LocalizationConfiglist);
                // Assumes the host is MainActivity. Any other host throws on the cast, and the
                // error is logged, leaving every label unlocalized.
                var activity = (FastPass.Droid.view.activities.MainActivity)this.Activity;
                activity.bottom_navigation.Menu.SetGroupCheckable(0, false, true);

                activity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Contactus_Doyouneedhelp), Resources.GetString(Resource.String.TxtNeedHelp));
                tv_mainlabel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Contactus_yescontactus), Resources.GetString(Resource.String.contactus_doinhelp));
                tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Contactus_Orbelow), Resources.GetString(Resource.String.order_fillform));
                tv_subject.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Contactus_Subject), Resources.GetString(Resource.String.TxtSubject));
                edit_subject.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Contactus_Subject), Resources.GetString(Resource.String.TxtSubject));
                tv_comments.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Contactus_Message), Resources.GetString(Resource.String.TxtCommentFAM));
                edit_comments.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Contactus_Message), Resources.GetString(Resource.String.TxtCommentFAM));
             
                btn_submit.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ContactUs_Submit), Resources.GetString(Resource.String.IDS_TEXT_CONTACTUS_SUBMIT));
                btn_cancel.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.ContactUs_Cancel), Resources.GetString(Resource.String.IDS_TEXT_CONTACTUS_CANCEL));
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(this.Activity, ex);
            }
        }

    }
}
