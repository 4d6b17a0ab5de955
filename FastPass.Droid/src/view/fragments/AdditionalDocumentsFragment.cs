/*
 * Runs an Android screen where an applicant supplies up to three documents that a credit request
 * asks for. For each one the applicant can pick a file, take a camera photo, or give a reason for
 * having none. NewInstance passes the request identifiers in through sendDataToFragment, and
 * OnViewCreated then calls getCreditCardStatus, which fetches the requested documents, labels the
 * three slots and stores their document ids. Button handlers and OnActivityResult move each slot
 * between its upload card, its done card and its no-document card, keeping per-slot flags, a file
 * name and either bytes or a URI. BtnNext_Click checks flags and comments, then UploadDocs posts
 * one AddDocumentsRequest per filled slot in parallel and reports validation text or success.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Graphics;
using FastPass.Services;
using FastPass.Models;
using Android.Provider;
using static Java.Util.Jar.Attributes;
using Android.Transitions;
using FastPass.Droid.view.activities;
using Android.Support.V4.App;
using FastPass.Droid.view.customviews;
using Android.Text;
using FastPass.Utilities;
using FastPass.Localizations;
using FastPass.Droid.androidutils;
using ALRITRO.Droid.Utility;
using Android.Support.V7.Widget;

namespace FastPass.Droid.view.fragments
{
    public class AdditionalDocumentsFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Static, so every instance shares it; OnCreateView sets it from the app_name resource,
        /// and every AppLoggerDroid.GetEvent call in this class uses it as its tag.
        /// </summary>
        public static System.String TAG;
        Button btnNext;
        /// <summary>
        /// The suffixes BS, TR and PA mark the first, second and third slot (the second slot's
        /// comment button is btn_AddComment_TA). The slots are filled in the order the server lists
        /// its documents, so a suffix does not fix what document the slot holds.
        /// </summary>
        Button btn_Attach_BS, btn_EditDoc_BS, btn_TakePhoto_BS, btn_NoDoc_BS;
        Button btn_Attach_TR, btn_TakePhoto_TR,btn_NoDoc_TR,btn_EditDoc_TR;
        Button btn_Attach_PA, btn_TakePhoto_PA, btn_EditDoc_PA,btn_NoDoc_PA;
        Button btn_AddComment_BS, btn_AddComment_TA, btn_AddComment_PA;
        Button btn_NoDOC_AddDocument_BS, btn_NoDOC_AddDocument_PA, btn_NoDOC_AddDocument_TR;
        RelativeLayout rl_require_docs_alert;
        RelativeLayout progressLayout;
        /// <summary>
        /// For each slot, the cv_ card holds the upload choices, the cV_…2 card is the done state
        /// shown once a file or photo is accepted, and the cV_…3 card is the no-document state with
        /// the reason box.
        /// </summary>
        CardView cV_BankStatement2, cv_BankStatement;
        CardView cv_txtReturn, cV_TaxReturn2, cv_Address, cV_Address2;
        /// <summary>
        /// Each of these is made visible by OnActivityResult when its slot reaches the done state.
        /// </summary>
        CardView CD_BS, CD_TR, CD_PA;
        CardView cV_BankStatement3, cv_txtReturn3, cV_address3;

        TextView tv_pleaseselect;
        TextView tv_BankStatement, tv_Address, tv_taxReturn;
        TextView tv_address_fileName, tv_taxReturn_fileName, tv_bankStatement_fileName;
        /// <summary>
        /// The tv_Add_Comments_* views hold the saved no-document reason. BtnNext_Click validates
        /// that text and UploadDocs sends it, so the text of the view, not the edit box, is the
        /// stored value.
        /// </summary>
        TextView tv_bankStatement_NoDoc, tv_taxReturn_NoDoc, tv_address_NoDoc, tv_Add_Comments_BS, tv_Add_Comments_TR, tv_Add_Comments_PA, tv_NoDOC_Attached_BS;
        TextView tv_BankStatement2, tv_BankStatement3;
        TextView tv_taxReturn2, tv_taxReturn3;
        TextView tv_Address2, tv_address3;
        TextView tv_NoDOC_Attached_TR, tv1_Add_Comments_TR, tv_NoDOC_Attached_PA, tv1_Add_Comments_PA;
        ImageView IV_BS, IV_TR, IV_PA;
        /// <summary>
        /// Edit_Comments_* take the description that a slot with a file must have before Continue.
        /// Edit_Add_Comments_* take the no-document reason before it is saved into
        /// tv_Add_Comments_*.
        /// </summary>
        EditText Edit_Comments_BS, Edit_Comments_TR, Edit_Comments_PA, Edit_Add_Comments_BS, Edit_Add_Comments_TR, Edit_Add_Comments_PA;
        /// <summary>
        /// In each no-document card, lv_ holds the typing row and lv1_ holds the saved row; the
        /// save and No-document handlers switch which one is shown.
        /// </summary>
        LinearLayout LL_Comments_BS, LL_Comments_TR, LL_Comments_PA, lv_NoDOC_Attached_BS, lv1_NoDOC_Attached_BS, lv_NoDOC_Attached_TR, lv1_NoDOC_Attached_TR, lv_NoDOC_Attached_PA, lv1_NoDOC_Attached_PA;
        /// <summary>
        /// getCreditCardStatus hides the loading layout and shows the main layout only when the
        /// status request produced no error.
        /// </summary>
        LinearLayout mainLoadingLayout, mainLayout;
        ScrollView mainScrollLayout;
        ProgressBar progressBar2;

        /// <summary>
        /// These start as empty objects and are replaced by sendDataToFragment. creditRequestType
        /// is filled in place rather than replaced, and OnViewCreated sends it.
        /// </summary>
        TransactionDetail transactionDetailObj = new TransactionDetail();
        CreditApplicationInfo creditApplicationInfoObj = new CreditApplicationInfo();
        SourceEntryPerson sourceEntryPersonObj = new SourceEntryPerson();
        GetCreditRequestStatusRequestType creditRequestType = new GetCreditRequestStatusRequestType();
        /// <summary>
        /// One request object per slot, kept for the life of the fragment. UploadDocs rewrites the
        /// ids, description, name and content of each before sending, so a second press of Continue
        /// sends current values.
        /// </summary>
        AddDocumentsRequest BankStatementUploadReq = new AddDocumentsRequest();
        AddDocumentsRequest TaxReturnUploadReq = new AddDocumentsRequest();
        AddDocumentsRequest AddressUploadReq = new AddDocumentsRequest();
        DashboardToFileUpload dashboardToFileUpload = new DashboardToFileUpload();

        HPProgressBar hpProgressBar;
        /// <summary>
        /// Starts at 0 and counts entries as getCreditCardStatus walks the server list. The values
        /// 1, 2 and 3 pick the slot that each entry fills.
        /// </summary>
        int DocNumber = 0;

        /// <summary>
        /// Set by setLocalization from the stored profile's preferred language code.
        /// </summary>
        string currentLanguage = "";

        /// <summary>
        /// Each slot's file name, sent as FileName. A camera capture gets a generated IMG_ name,
        /// while a picked file keeps its display name.
        /// </summary>
        string bankStatement_fileName;
        string taxReturn_fileName;
        string address_fileName;
        /// <summary>
        /// Set only for picked files. UploadDocs opens these URIs to read the bytes when Continue
        /// is pressed.
        /// </summary>
        Android.Net.Uri bankStatementUri;
        Android.Net.Uri taxReturnUri;
        Android.Net.Uri addressUri;
        /// <summary>
        /// Lowercase extensions that decide whether a picked file is previewed as an image or shown
        /// with the generic document icon.
        /// </summary>
        List<string> ImageExtensions = new List<string>() { "jpg", "png", "gif", "jpeg", "tiff" };

        /// <summary>
        /// For each slot, every handler that sets these sets all three together, with at most one
        /// true at a time. All three false means the slot is untouched, and UploadDocs skips it.
        /// </summary>
        bool isBankStatementAttached;
        bool isTaxReurnAttched;
        bool isAddressAttached;
        bool isBankStatmentSelected;
        bool isTaxRetunSelected;
        bool isAddressSelected;
        bool isBankStatementNoDoc;
        bool isTaxReturnNoDoc;
        bool isAddressNoDoc;

        /// <summary>
        /// Camera shots fill these in OnActivityResult, while picked files fill them inside
        /// UploadDocs after reading the URI.
        /// </summary>
        byte[] BankStatementBytes;
        byte[] TaxReturnBytes;
        byte[] AddressBytes;

        /// <summary>
        /// Both stay 0 until getCreditCardStatus converts the server's values, and UploadDocs
        /// copies them into every request.
        /// </summary>
        int ObvoriaCreditRequestId = 0;
        int RequestId = 0;
        /// <summary>
        /// Replaced by the server's CreditAppDocID for each listed document. A slot with no
        /// matching entry keeps this initial value.
        /// </summary>
        string BankStatementCreditAppDocId = "1";
        string TaxReturnCreditAppDocId = "1";
        string AddressCreditAppDocId = "1";
        /// <summary>
        /// Lender comments per slot from the status response; getCreditCardStatus adds the
        /// non-empty ones to the banner text.
        /// </summary>
        string BankStatementDocComments = "";
        string TaxReturnDocComments = "";
        string AddressDocComments = "";

        /// <summary>
        /// Measured in megabytes of 1,048,576 bytes, as ConvertBytesToMegabytes divides. Camera
        /// bytes and picked-file sizes are both compared against it.
        /// </summary>
        int FileSizeLimit = 10;
        /// <summary>
        /// Built once in OnCreateView with the limit appended; OnActivityResult shows it for any
        /// oversized camera shot or picked file.
        /// </summary>
        string FileSizeErrorMessage = "";


        string[] mimetypes =
{
            "application/pdf",
            "image/png", "image/jpeg","image/tiff",
            "application/msword","application/vnd.openxmlformats-officedocument.wordprocessingml.document",

            "application/vnd.ms-excel","application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"
            
        };

         string[] mimetypes_old =
        {
            "application/pdf",
            "application/msword",
            "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            "application/vnd.ms-excel",
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"
        };

        /// <summary>
        /// A new dialog is created on every successful upload and kept here.
        /// </summary>
        DocumentSuccessDialog documetSuccessDialog;
        /// <summary>
        /// Set in OnCreateView from CommonErrorMessages.Instance; every error dialog in this class
        /// is shown through it.
        /// </summary>
        CommonErrorMessages commonErrorMessages;



        /// <summary>
        /// Restarts the timer that UtilMethods keeps on the Activity, before any view exists.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }
        /// <summary>
        /// Inflates the layout, binds the views, sets texts and fonts, wires handlers and builds
        /// the size message. One try wraps all of it, so a throw at any step logs the error, leaves
        /// later fields unset, and still returns the inflated view.
        /// </summary>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Android.Views.View view = inflater.Inflate(Resource.Layout.fragment_additional_docs, container, false);
            try
            {

                // Read from resources here, so TAG is empty until the first view is created.
                TAG = Resources.GetString(Resource.String.app_name);
                btnNext = view.FindViewById<Button>(Resource.Id.btnNext);

                // Each slot has four choice buttons: attach a file, edit, take a photo, or declare
                // no document.
                btn_Attach_BS = view.FindViewById<Button>(Resource.Id.btn_Attach_BS);
                btn_EditDoc_BS = view.FindViewById<Button>(Resource.Id.btn_EditDoc_BS);
                btn_TakePhoto_BS = view.FindViewById<Button>(Resource.Id.btn_TakePhoto_BS);
                btn_NoDoc_BS = view.FindViewById<Button>(Resource.Id.btn_NoDoc_BS);

                btn_Attach_TR = view.FindViewById<Button>(Resource.Id.btn_Attach_TR);
                btn_EditDoc_TR = view.FindViewById<Button>(Resource.Id.btn_EditDoc_TR);
                btn_TakePhoto_TR = view.FindViewById<Button>(Resource.Id.btn_TakePhoto_TR);
                btn_NoDoc_TR = view.FindViewById<Button>(Resource.Id.btn_NoDoc_TR);

                btn_Attach_PA = view.FindViewById<Button>(Resource.Id.btn_Attach_PA);
                btn_EditDoc_PA = view.FindViewById<Button>(Resource.Id.btn_EditDoc_PA);
                btn_TakePhoto_PA = view.FindViewById<Button>(Resource.Id.btn_TakePhoto_PA);
                btn_NoDoc_PA = view.FindViewById<Button>(Resource.Id.btn_NoDoc_PA);

                btn_AddComment_BS = view.FindViewById<Button>(Resource.Id.btn_AddComment_BS);
                btn_AddComment_TA = view.FindViewById<Button>(Resource.Id.btn_AddComment_TA);
                btn_AddComment_PA = view.FindViewById<Button>(Resource.Id.btn_AddComment_PA);

                btn_NoDOC_AddDocument_BS = view.FindViewById<Button>(Resource.Id.btn_NoDOC_AddDocument_BS);
                btn_NoDOC_AddDocument_TR = view.FindViewById<Button>(Resource.Id.btn_NoDOC_AddDocument_TR);
                btn_NoDOC_AddDocument_PA = view.FindViewById<Button>(Resource.Id.btn_NoDOC_AddDocument_PA);
                rl_require_docs_alert = view.FindViewById<RelativeLayout>(Resource.Id.rl_require_docs_alert);
                progressLayout = view.FindViewById<RelativeLayout>(Resource.Id.progressLayout);

                IV_BS = view.FindViewById<ImageView>(Resource.Id.IV_BS);
                IV_TR = view.FindViewById<ImageView>(Resource.Id.IV_TR);
                IV_PA = view.FindViewById<ImageView>(Resource.Id.IV_PA);
                


                // The ids follow the layout's naming, so the mixed cv_/cV_ capitals must match the
                // resource names exactly.
                cv_BankStatement = view.FindViewById<CardView>(Resource.Id.cv_BankStatement);
                cV_BankStatement2 = view.FindViewById<CardView>(Resource.Id.cV_BankStatement2);
                cv_txtReturn = view.FindViewById<CardView>(Resource.Id.cv_txtReturn);
                cV_TaxReturn2 = view.FindViewById<CardView>(Resource.Id.cV_TaxReturn2);
                cv_Address = view.FindViewById<CardView>(Resource.Id.cv_Address);
                cV_Address2 = view.FindViewById<CardView>(Resource.Id.cV_Address2);
                CD_BS = view.FindViewById<CardView>(Resource.Id.CD_BS);
                CD_TR = view.FindViewById<CardView>(Resource.Id.CD_TR);
                CD_PA = view.FindViewById<CardView>(Resource.Id.CD_PA);
                cV_BankStatement3 = view.FindViewById<CardView>(Resource.Id.cV_BankStatement3);
                cv_txtReturn3 = view.FindViewById<CardView>(Resource.Id.cv_txtReturn3);
                cV_address3 = view.FindViewById<CardView>(Resource.Id.cV_address3);

                tv_BankStatement = view.FindViewById<TextView>(Resource.Id.tv_BankStatement);
                tv_taxReturn = view.FindViewById<TextView>(Resource.Id.tv_taxReturn);
                tv_Address = view.FindViewById<TextView>(Resource.Id.tv_Address);
                tv_bankStatement_fileName = view.FindViewById<TextView>(Resource.Id.tv_bankStatement_fileName);
                tv_taxReturn_fileName = view.FindViewById<TextView>(Resource.Id.tv_taxReturn_fileName);
                tv_address_fileName = view.FindViewById<TextView>(Resource.Id.tv_address_fileName);

                tv_bankStatement_NoDoc = view.FindViewById<TextView>(Resource.Id.tv_bankStatement_NoDoc);
                tv_taxReturn_NoDoc = view.FindViewById<TextView>(Resource.Id.tv_taxReturn_NoDoc);
                tv_address_NoDoc = view.FindViewById<TextView>(Resource.Id.tv_address_NoDoc);
                tv_Add_Comments_BS = view.FindViewById<TextView>(Resource.Id.tv_Add_Comments_BS);
                tv_Add_Comments_TR = view.FindViewById<TextView>(Resource.Id.tv_Add_Comments_TR);
                tv_Add_Comments_PA = view.FindViewById<TextView>(Resource.Id.tv_Add_Comments_PA);
                tv_NoDOC_Attached_BS = view.FindViewById<TextView>(Resource.Id.tv_NoDOC_Attached_BS);
                tv_pleaseselect = view.FindViewById<TextView>(Resource.Id.tv_pleaseselect);
                tv_NoDOC_Attached_TR = view.FindViewById<TextView>(Resource.Id.tv_NoDOC_Attached_TR);
                tv_NoDOC_Attached_PA = view.FindViewById<TextView>(Resource.Id.tv_NoDOC_Attached_PA);
                tv1_Add_Comments_TR = view.FindViewById<TextView>(Resource.Id.tv1_Add_Comments_TR);
                tv1_Add_Comments_PA = view.FindViewById<TextView>(Resource.Id.tv1_Add_Comments_PA);

                tv_BankStatement2 = view.FindViewById<TextView>(Resource.Id.tv_BankStatement2);
                tv_BankStatement3 = view.FindViewById<TextView>(Resource.Id.tv_BankStatement3);
                tv_taxReturn2 = view.FindViewById<TextView>(Resource.Id.tv_taxReturn2);
                tv_taxReturn3 = view.FindViewById<TextView>(Resource.Id.tv_taxReturn3);
                tv_Address2 = view.FindViewById<TextView>(Resource.Id.tv_Address2);
                tv_address3 = view.FindViewById<TextView>(Resource.Id.tv_address3);


                // The description boxes for slots that have a file; OnViewCreated limits them to
                // 250 characters and two visible lines.
                Edit_Comments_BS = view.FindViewById<EditText>(Resource.Id.Edit_Comments_BS);
                Edit_Comments_TR = view.FindViewById<EditText>(Resource.Id.Edit_Comments_TR);
                Edit_Comments_PA = view.FindViewById<EditText>(Resource.Id.Edit_Comments_PA);

                // The no-document reason boxes; OnViewCreated makes them single-line with the same
                // 250-character limit.
                Edit_Add_Comments_BS = view.FindViewById<EditText>(Resource.Id.Edit_Add_Comments_BS);
                Edit_Add_Comments_TR = view.FindViewById<EditText>(Resource.Id.Edit_Add_Comments_TR);
                Edit_Add_Comments_PA = view.FindViewById<EditText>(Resource.Id.Edit_Add_Comments_PA);

                LL_Comments_BS = view.FindViewById<LinearLayout>(Resource.Id.LL_Comments_BS);
                LL_Comments_TR = view.FindViewById<LinearLayout>(Resource.Id.LL_Comments_TR);
                LL_Comments_PA = view.FindViewById<LinearLayout>(Resource.Id.LL_Comments_PA);
                lv_NoDOC_Attached_BS = view.FindViewById<LinearLayout>(Resource.Id.lv_NoDOC_Attached_BS);
                lv1_NoDOC_Attached_BS = view.FindViewById<LinearLayout>(Resource.Id.lv1_NoDOC_Attached_BS);

                lv_NoDOC_Attached_BS = view.FindViewById<LinearLayout>(Resource.Id.lv_NoDOC_Attached_BS);
                lv1_NoDOC_Attached_BS = view.FindViewById<LinearLayout>(Resource.Id.lv1_NoDOC_Attached_BS);

                lv_NoDOC_Attached_TR = view.FindViewById<LinearLayout>(Resource.Id.lv_NoDOC_Attached_TR);
                lv1_NoDOC_Attached_TR = view.FindViewById<LinearLayout>(Resource.Id.lv1_NoDOC_Attached_TR);

                lv_NoDOC_Attached_PA = view.FindViewById<LinearLayout>(Resource.Id.lv_NoDOC_Attached_PA);
                lv1_NoDOC_Attached_PA = view.FindViewById<LinearLayout>(Resource.Id.lv1_NoDOC_Attached_PA);

                // mainLayout and mainLoadingLayout are swapped by getCreditCardStatus once the
                // requested documents are known.
                mainLayout = view.FindViewById<LinearLayout>(Resource.Id.mainLayout);
                mainLoadingLayout = view.FindViewById<LinearLayout>(Resource.Id.mainLoadingLayout);
                progressBar2 = view.FindViewById<ProgressBar>(Resource.Id.progressBar2);
                // The scroll view lookup has its own try, so a failure here is logged and the rest
                // of the setup continues.
                try
                {
                    mainScrollLayout = view.FindViewById<ScrollView>(Resource.Id.mainScrollLayout);
                }
                catch (Exception e)
                {
                    AppLoggerDroid.TrackErrorWithException(Activity, e);
                }

                // Both calls dereference the views bound above, so they must stay after the
                // lookups. Placed earlier, their own catch would log a null view and leave the
                // labels and fonts unset.
                setLocalization();
                ApplyFonts();

                // Each slot's handlers are wired one by one; btn_AddComment_TA goes to the second
                // slot's save handler.
                btnNext.Click += BtnNext_Click;
                btn_Attach_BS.Click += Btn_Attach_BS_Click;
                btn_EditDoc_BS.Click += Btn_EditDoc_BS_Click;
                btn_TakePhoto_BS.Click += Btn_TakePhoto_BS_Click;
                btn_NoDoc_BS.Click+=Btn_NoDoc_BS_Click;
                btn_AddComment_BS.Click += Btn_AddComment_BS_Click;
                btn_AddComment_TA.Click += Btn_AddComment_TR_Click;
                btn_AddComment_PA.Click += Btn_AddComment_PA_Click;
                btn_Attach_TR.Click += Btn_Attach_TR_Click;
                btn_EditDoc_TR.Click += Btn_EditDoc_TR_Click;
                btn_TakePhoto_TR.Click += Btn_TakePhoto_TR_Click;
                btn_NoDoc_TR.Click += Btn_NoDoc_TR_Click;
                btn_Attach_PA.Click += Btn_Attach_PA_Click;
                btn_EditDoc_PA.Click += Btn_EditDoc_PA_Click;
                btn_TakePhoto_PA.Click += Btn_TakePhoto_PA_Click;
                btn_NoDoc_PA.Click += Btn_NoDoc_PA_Click;
                btn_NoDOC_AddDocument_BS.Click += Btn_NoDOC_AddDocument_BS_Click;
                btn_NoDOC_AddDocument_TR.Click += Btn_NoDOC_AddDocument_TR_Click;
                btn_NoDOC_AddDocument_PA.Click += Btn_NoDOC_AddDocument_PA_Click;
                // Only the Back key is examined, and it is left unhandled.
                view.KeyPress += View_KeyPress;

                // getCreditCardStatus and UploadDocs both show and dismiss this bar, so it has to
                // exist before OnViewCreated starts the status request.
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;
                // Only the first slot's description box gets this Enter handler; the other two
                // boxes have none.
                Edit_Comments_BS.KeyPress += Edit_Comments_BS_KeyPress;
                // The message shows the limit as a number followed by "MB". With FileSizeLimit =
                // 10, the text ends in "10MB". Changing the limit also changes this text, but the
                // limit is also applied elsewhere as whole megabytes.
                FileSizeErrorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.file_size_errormessage1), Resources.GetString(Resource.String.app_name)) + FileSizeLimit + "MB";
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
            // The timer is reset even when setup threw, because this call sits outside the try.
            UtilMethods.ResetTimer(Activity);
            return view;
        }
        /// <summary>
        /// Sets fonts from bundled TTF assets. OnCreateView uses ApplyFonts instead.
        /// </summary>
        public void setFonts()
        {
            try
            {
                // The regular face goes to every control except btnNext, which gets the medium
                // face.
                Typeface typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/MetricDRARORO-App-Regular.ttf");
                Typeface typeface2 = Typeface.CreateFromAsset(Context.Assets, "fonts/MetricDRARORO-App-Medium.ttf");
                btnNext.Typeface = typeface2;
                btn_Attach_BS.Typeface = typeface;
                btn_EditDoc_BS.Typeface = typeface;
                btn_TakePhoto_BS.Typeface = typeface;
                btn_NoDoc_BS.Typeface = typeface;
                btn_Attach_TR.Typeface = typeface;
                btn_EditDoc_TR.Typeface = typeface;
                btn_TakePhoto_TR.Typeface = typeface;
                btn_NoDoc_TR.Typeface = typeface;
                btn_Attach_PA.Typeface = typeface;
                btn_EditDoc_PA.Typeface = typeface;
                btn_TakePhoto_PA.Typeface = typeface;
                btn_NoDoc_PA.Typeface = typeface;
                btn_AddComment_BS.Typeface = typeface;
                btn_AddComment_TA.Typeface = typeface;
                btn_AddComment_PA.Typeface = typeface;

                btn_NoDOC_AddDocument_BS.Typeface = typeface;
                btn_NoDOC_AddDocument_TR.Typeface = typeface;
                btn_NoDOC_AddDocument_PA.Typeface = typeface;
                
                Edit_Comments_BS.Typeface = typeface;
                Edit_Comments_TR.Typeface = typeface;
                Edit_Comments_PA.Typeface = typeface;
                Edit_Add_Comments_BS.Typeface = typeface;
                Edit_Add_Comments_TR.Typeface = typeface;
                Edit_Add_Comments_PA.Typeface = typeface;
                

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
        }

        /// <summary>
        /// Applies fonts by resource name. Button text uses the medium font, inputs use the regular
        /// font, and document titles use bold.
        /// </summary>
        public void ApplyFonts()
        {
            // The font names come from string resources, so changing a font means editing
            // resources rather than this method. The lite font name is read here as well.
            var regular = Resources.GetString(Resource.String.regular_font_name);
            var medium = Resources.GetString(Resource.String.medium_font_name);
            var lite = Resources.GetString(Resource.String.lite_font_name);
            var bold = Resources.GetString(Resource.String.bold_font_name);

            // Nineteen buttons, every button bound in OnCreateView, all set to the medium font.
            Button[] childControls_Btn = {   btnNext, btn_Attach_BS, btn_EditDoc_BS, btn_TakePhoto_BS, btn_NoDoc_BS,
            btn_Attach_TR,btn_TakePhoto_TR,btn_NoDoc_TR, btn_EditDoc_TR,
            btn_Attach_PA,btn_TakePhoto_PA, btn_EditDoc_PA, btn_NoDoc_PA,
            btn_AddComment_BS, btn_AddComment_TA, btn_AddComment_PA,btn_NoDOC_AddDocument_BS, btn_NoDOC_AddDocument_PA, btn_NoDOC_AddDocument_TR };
            CustomFontMethods.ApplyFonts_Button(medium, childControls_Btn);


            // Both description and reason boxes use the regular font.
            EditText[] childControls_EditText = { Edit_Comments_BS, Edit_Comments_TR, Edit_Comments_PA,
                Edit_Add_Comments_BS, Edit_Add_Comments_TR, Edit_Add_Comments_PA };
            CustomFontMethods.ApplyFonts_EditText(regular, childControls_EditText);


            // Body labels, file-name labels and no-document texts use the regular font.
            TextView[] childControls_regular_TextVw = { tv_pleaseselect, tv_address_fileName, tv_taxReturn_fileName, tv_bankStatement_fileName ,
           tv_bankStatement_NoDoc, tv_taxReturn_NoDoc, tv_address_NoDoc, tv_Add_Comments_BS, tv_Add_Comments_TR, tv_Add_Comments_PA,tv_NoDOC_Attached_BS,
           tv_NoDOC_Attached_TR, tv1_Add_Comments_TR, tv_NoDOC_Attached_PA, tv1_Add_Comments_PA};
            CustomFontMethods.ApplyFonts_TextView(regular, childControls_regular_TextVw);

            // Slot titles on all three cards of each slot use bold, so a title looks the same on
            // the upload, done and no-document cards.
            TextView[] childControls_bold_textView = { tv_BankStatement, tv_Address,tv_taxReturn,
              tv_BankStatement2, tv_BankStatement3, tv_taxReturn2, tv_taxReturn3, tv_Address2, tv_address3 };
            CustomFontMethods.ApplyFonts_TextView(bold, childControls_bold_textView);
        }
        /// <summary>
        /// Marks Enter key-up as handled so it does not reach the view. All other keys pass
        /// through.
        /// </summary>
        void Edit_Comments_BS_KeyPress(object sender, View.KeyEventArgs e)
        {
            try
            {
                // Only the key-up event of Enter is consumed; the key-down event of Enter and
                // every other key go on to the EditText.
                if (e.KeyCode == Keycode.Enter && e.Event.Action == KeyEventActions.Up)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }
        /// <summary>
        /// Reads localization and the preferred language from config stored on the device. If that
        /// config is missing, the first dereference throws, and every label after that point keeps
        /// its layout text.
        /// </summary>
        void setLocalization()
        {
            try
            {
                // The config is read from the device store. LocalizationData is loaded first
                // because the GetLocalizationString calls below depend on it.
                ConfigSettingsResponse response = UtilMethods.GetConfigSettingsFromDevice();
                LocalizationData.SetLocalizationFromConfig(response.ConfigurationDataset.LocalizationConfiglist);
                 currentLanguage = response.ConfigurationDataset.UserProfile.UserCntctPrfrdLangCd;

                // Each label calls UtilMethods.GetLocalizationString with two resource strings.
                // The three slots use the same pairs, so their buttons read alike.
                tv_pleaseselect.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.select_either), Resources.GetString(Resource.String.app_name));

                tv_BankStatement.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.bank_statements), Resources.GetString(Resource.String.tv_BankStatement));
                btn_Attach_BS.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_attach_doc), Resources.GetString(Resource.String.btn_Attach));
                btn_TakePhoto_BS.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_take_photo), Resources.GetString(Resource.String.btn_TakePhoto));
                btn_NoDoc_BS.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.none_attach), Resources.GetString(Resource.String.btn_NoDoc));

                tv_taxReturn.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.tax_returns), Resources.GetString(Resource.String.tv_taxReturn));
                btn_Attach_TR.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_attach_doc), Resources.GetString(Resource.String.btn_Attach));
                btn_TakePhoto_TR.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_take_photo), Resources.GetString(Resource.String.btn_TakePhoto));
                btn_NoDoc_TR.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.none_attach), Resources.GetString(Resource.String.btn_NoDoc));

                tv_Address.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.proof_of_address), Resources.GetString(Resource.String.tv_proof_of_address));
                btn_Attach_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_attach_doc), Resources.GetString(Resource.String.btn_Attach));
                btn_TakePhoto_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_take_photo), Resources.GetString(Resource.String.btn_TakePhoto));
                btn_NoDoc_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.none_attach), Resources.GetString(Resource.String.btn_NoDoc));

                // The Continue button that triggers BtnNext_Click.
                btnNext.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.continue_str), Resources.GetString(Resource.String.btn_next));

                btn_EditDoc_BS.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.edit_document), Resources.GetString(Resource.String.btn_edit_doc));
                btn_EditDoc_TR.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.edit_document), Resources.GetString(Resource.String.btn_edit_doc));
                btn_EditDoc_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.edit_document), Resources.GetString(Resource.String.btn_edit_doc));

                // The same hint goes on all six comment boxes, both description and reason ones.
                Edit_Comments_BS.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.add_comment_hint), Resources.GetString(Resource.String.tv_add_comment_hint));
                Edit_Comments_TR.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.add_comment_hint), Resources.GetString(Resource.String.tv_add_comment_hint));
                Edit_Comments_PA.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.add_comment_hint), Resources.GetString(Resource.String.tv_add_comment_hint));
                Edit_Add_Comments_BS.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.add_comment_hint), Resources.GetString(Resource.String.tv_add_comment_hint));
                Edit_Add_Comments_TR.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.add_comment_hint), Resources.GetString(Resource.String.tv_add_comment_hint));
                Edit_Add_Comments_PA.Hint = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.add_comment_hint), Resources.GetString(Resource.String.tv_add_comment_hint));

                // The tv_Add_Comments_* views start with this same text. Each No-document handler
                // clears them to "", so Continue cannot pass on the initial text before a reason
                // is saved.
                tv_bankStatement_NoDoc.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv_Add_Comments_BS.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv_NoDOC_Attached_BS.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv_taxReturn_NoDoc.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv_Add_Comments_TR.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv_NoDOC_Attached_TR.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv1_Add_Comments_TR.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv_address_NoDoc.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv_Add_Comments_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv_NoDOC_Attached_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv1_Add_Comments_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));
                tv_bankStatement_NoDoc.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.no_doc_desc), Resources.GetString(Resource.String.tv_no_doc_desc));

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }

        }

        /// <summary>
        /// Returns the address slot from the no-document card to the upload choices and clears all
        /// three flags, so the slot counts as not filled.
        /// </summary>
        private void Btn_NoDOC_AddDocument_PA_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_NoDOC_AddDocument_PA));
                cv_Address.Visibility = ViewStates.Visible;
                cV_Address2.Visibility = ViewStates.Gone;

                tv_Address.Visibility = ViewStates.Visible;
                cV_address3.Visibility = ViewStates.Gone;

                isAddressAttached = false;
                isAddressNoDoc = false;
                isAddressSelected = false;
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }

        }
        /// <summary>
        /// Second-slot version of Btn_NoDOC_AddDocument_PA_Click. The reason text is left as it is,
        /// and the next No-document press clears it.
        /// </summary>
        private void Btn_NoDOC_AddDocument_TR_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_NoDOC_AddDocument_TR));
                cv_txtReturn.Visibility = ViewStates.Visible;
                cV_TaxReturn2.Visibility = ViewStates.Gone;

                tv_taxReturn.Visibility = ViewStates.Visible;
                cv_txtReturn3.Visibility = ViewStates.Gone;

                // Clearing all three flags makes UploadDocs skip this slot until a new choice is
                // made.
                isTaxRetunSelected = false;
                isTaxReturnNoDoc = false;
                isTaxReurnAttched = false;

            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }
        /// <summary>
        /// First-slot version of Btn_NoDOC_AddDocument_PA_Click, returning the bank-statement slot
        /// to its upload choices.
        /// </summary>
        private void Btn_NoDOC_AddDocument_BS_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_NoDOC_AddDocument_BS));
                cv_BankStatement.Visibility = ViewStates.Visible;
                cV_BankStatement2.Visibility = ViewStates.Gone;

                tv_BankStatement.Visibility = ViewStates.Visible;
                cV_BankStatement3.Visibility = ViewStates.Gone;
                
                isBankStatementAttached = false;
                isBankStatementNoDoc = false;
                isBankStatmentSelected = false;
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Caps each comment at 250 characters and starts loading the requested documents. This
        /// requires every view lookup in OnCreateView to have succeeded, because a missing view
        /// throws here and the document request is never sent.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstance)
        {
            try
            {
                // SetFilters replaces the whole filter array, so any input filter set in the
                // layout is dropped in favour of this 250-character cap.
                Edit_Comments_BS.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(250) });
                Edit_Comments_TR.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(250) });
                Edit_Comments_PA.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(250) });

                // With two maximum lines and an inside scroll bar, longer descriptions scroll
                // within the box instead of growing it.
                Edit_Comments_BS.SetMaxLines(2);
                Edit_Comments_TR.SetMaxLines(2);
                Edit_Comments_PA.SetMaxLines(2);

                Edit_Comments_BS.VerticalScrollBarEnabled = true;
                Edit_Comments_TR.VerticalScrollBarEnabled = true;
                Edit_Comments_PA.VerticalScrollBarEnabled = true;

                Edit_Comments_BS.ScrollBarStyle = ScrollbarStyles.InsideInset;
                Edit_Comments_TR.ScrollBarStyle = ScrollbarStyles.InsideInset;
                Edit_Comments_PA.ScrollBarStyle = ScrollbarStyles.InsideInset;

                // The reason boxes get the same 250-character cap, so a saved reason sent as
                // FileDescription never exceeds it.
                Edit_Add_Comments_BS.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(250) });
                Edit_Add_Comments_TR.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(250) });
                Edit_Add_Comments_PA.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(250) });

                // Single-line mode keeps the reason on one line.
                Edit_Add_Comments_BS.SetSingleLine(true);
                Edit_Add_Comments_TR.SetSingleLine(true);
                Edit_Add_Comments_PA.SetSingleLine(true);

                // This method is async void and returns at its first await, so OnViewCreated
                // finishes before the documents load.
                getCreditCardStatus(creditRequestType);
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
        }
        public void onActivityCreated(Bundle savedInstanceState)
        {

        }

        /// <summary>
        /// Saves the typed no-document reason into the TextView, which is what BtnNext_Click and
        /// UploadDocs read. Empty input is rejected with an error dialog.
        /// </summary>
        private void Btn_AddComment_PA_Click(object sender, EventArgs e)
        {
            try
            {
                // Null and "" are both rejected; a reason made only of spaces passes this check.
                if (!string.IsNullOrEmpty(Edit_Add_Comments_PA.Text))
                {

                    AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_AddComment_PA_Save));
                    // Copying into the TextView is what saves the reason. Later edits in the
                    // hidden box are not used until this handler runs again.
                    tv_Add_Comments_PA.Text = Edit_Add_Comments_PA.Text;
                    Edit_Add_Comments_PA.Visibility = ViewStates.Gone;
                    tv_Add_Comments_PA.Visibility = ViewStates.Visible;

                    // After saving, the button shows the edit text. Pressing it again runs this
                    // same handler, which copies the hidden box's current text once more.
                    btn_AddComment_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_edit_doc), Resources.GetString(Resource.String.btn_edit_doc));

                    // Swaps the typing row for the saved row in the no-document card.
                    lv_NoDOC_Attached_PA.Visibility = ViewStates.Gone;
                    lv1_NoDOC_Attached_PA.Visibility = ViewStates.Visible;

                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.erde_empty), Resources.GetString(Resource.String.app_name)), false);
                }
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Second-slot version of Btn_AddComment_PA_Click, wired to btn_AddComment_TA.
        /// </summary>
        private void Btn_AddComment_TR_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(Edit_Add_Comments_TR.Text))
                {
                    AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_AddComment_TR_Save));
                    tv_Add_Comments_TR.Text = Edit_Add_Comments_TR.Text;
                    Edit_Add_Comments_TR.Visibility = ViewStates.Gone;
                    tv_Add_Comments_TR.Visibility = ViewStates.Visible;

                    btn_AddComment_TA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_edit_doc), Resources.GetString(Resource.String.btn_edit_doc));
                    lv_NoDOC_Attached_TR.Visibility = ViewStates.Gone;
                    lv1_NoDOC_Attached_TR.Visibility = ViewStates.Visible;

                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.erde_empty), Resources.GetString(Resource.String.app_name)), false);
                }
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// First-slot version of Btn_AddComment_PA_Click.
        /// </summary>
        private void Btn_AddComment_BS_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(Edit_Add_Comments_BS.Text))
                {

                    AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_AddComment_BS_Save));
                    tv_Add_Comments_BS.Text = Edit_Add_Comments_BS.Text;
                    Edit_Add_Comments_BS.Visibility = ViewStates.Gone;
                    tv_Add_Comments_BS.Visibility = ViewStates.Visible;

                    btn_AddComment_BS.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.btn_edit_doc), Resources.GetString(Resource.String.btn_edit_doc));

                    lv_NoDOC_Attached_BS.Visibility = ViewStates.Gone;
                    lv1_NoDOC_Attached_BS.Visibility = ViewStates.Visible;

                }
                else
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.erde_empty), Resources.GetString(Resource.String.app_name)), false);
                }
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }

        }

        /// <summary>
        /// The Back key is explicitly left unhandled, so the default navigation still applies.
        /// </summary>
        void View_KeyPress(object sender, View.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keycode.Back)
                {

                    e.Handled = false;
                }
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Switches the address slot to the no-document card and clears any earlier reason. The
        /// file or bitmap stored earlier is not deleted, but because the flags are cleared,
        /// UploadDocs ignores it.
        /// </summary>
        private void Btn_NoDoc_PA_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_NoDoc_PA));

                // Clearing the other two flags makes UploadDocs take its no-document branch for
                // this slot.
                isAddressAttached = false;
                isAddressSelected = false;
                isAddressNoDoc = true;

                // Only the no-document card stays visible; the upload and done cards and the slot
                // title are hidden.
                cV_address3.Visibility = ViewStates.Visible;

                cv_Address.Visibility = ViewStates.Gone;
                cV_Address2.Visibility = ViewStates.Gone;
                tv_Address.Visibility = ViewStates.Gone;
               

                tv_Add_Comments_PA.Visibility = ViewStates.Gone;
                Edit_Add_Comments_PA.Visibility = ViewStates.Visible;

                // The button is relabelled from the erde_empty resource. The same resource
                // supplies the "empty comment" error text in the save handlers.
                btn_AddComment_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.erde_empty), Resources.GetString(Resource.String.app_name));

                lv_NoDOC_Attached_PA.Visibility = ViewStates.Visible;
                lv1_NoDOC_Attached_PA.Visibility = ViewStates.Gone;

                // Both the box and the saved text are cleared, so BtnNext_Click refuses Continue
                // until a new reason is saved.
                Edit_Add_Comments_PA.Text = "";
                tv_Add_Comments_PA.Text = "";
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        private void Btn_TakePhoto_PA_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_TakePhoto_PA));

                // The photo arrives in OnActivityResult under request code 2. When no camera app
                // can handle the intent, the button does nothing.
                Intent takePicture = new Intent(MediaStore.ActionImageCapture);
                if (takePicture.ResolveActivity(Context.PackageManager) != null)
                {
                    StartActivityForResult(takePicture, 2);
                }
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Reopens the address slot for a new choice and clears its description. Until a new choice
        /// is made, the slot counts as not filled and is skipped on upload.
        /// </summary>
        private void Btn_EditDoc_PA_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_EditDoc_PA));

                cv_Address.Visibility = ViewStates.Visible;
                cV_Address2.Visibility = ViewStates.Gone;

                tv_Address.Visibility = ViewStates.Visible;

                isAddressAttached = false;
                isAddressNoDoc = false;
                isAddressSelected = false;
                // Clearing the description forces a new one, because BtnNext_Click requires it for
                // any slot with a file. The preview image and file-name label keep their old
                // contents until a new result replaces them.
                Edit_Comments_PA.Text = "";
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Opens a document picker for the third slot.
        /// </summary>
        private void Btn_Attach_PA_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_Attach_PA));

                Intent intent = new Intent(Intent.ActionOpenDocument);
                intent.PutExtra(Intent.ExtraMimeTypes, mimetypes);
                intent.SetType("*/*");
                // CategoryOpenable asks for results that can be opened as a stream, which
                // convertFileToBytesAsync needs later. The chooser title is a fixed English
                // string.
                intent.SetAction(Intent.ActionGetContent);
                intent.AddCategory(Intent.CategoryOpenable);
                // 1002 routes the result to the address slot in OnActivityResult.
                StartActivityForResult(Intent.CreateChooser(intent, "Select Document"), 1002);
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Second-slot version of Btn_NoDoc_PA_Click.
        /// </summary>
        private void Btn_NoDoc_TR_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_NoDoc_TR));

                isTaxReurnAttched = false;
                isTaxRetunSelected = false;
                isTaxReturnNoDoc = true;
                cv_txtReturn3.Visibility = ViewStates.Visible;
                cv_txtReturn.Visibility = ViewStates.Gone;
                cV_TaxReturn2.Visibility = ViewStates.Gone;
                tv_taxReturn.Visibility = ViewStates.Gone;


                tv_Add_Comments_TR.Visibility = ViewStates.Gone;
                Edit_Add_Comments_TR.Visibility = ViewStates.Visible;

                btn_AddComment_TA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.erde_empty), Resources.GetString(Resource.String.app_name));
                lv_NoDOC_Attached_TR.Visibility = ViewStates.Visible;
                lv1_NoDOC_Attached_TR.Visibility = ViewStates.Gone;


                Edit_Add_Comments_TR.Text = "";
                tv_Add_Comments_TR.Text = "";
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Second-slot camera button; the same ResolveActivity check means nothing happens without
        /// a camera app.
        /// </summary>
        private void Btn_TakePhoto_TR_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_TakePhoto_TR));

                Intent takePicture = new Intent(MediaStore.ActionImageCapture);
                if (takePicture.ResolveActivity(Context.PackageManager) != null)
                {
                    // The photo arrives in OnActivityResult under request code 1.
                    StartActivityForResult(takePicture, 1);
                }
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Second-slot version of Btn_EditDoc_PA_Click.
        /// </summary>
        private void Btn_EditDoc_TR_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_EditDoc_TR));

                cv_txtReturn.Visibility = ViewStates.Visible;
                cV_TaxReturn2.Visibility = ViewStates.Gone;

                tv_taxReturn.Visibility = ViewStates.Visible;

                isTaxRetunSelected = false;
                isTaxReturnNoDoc = false;
                isTaxReurnAttched = false;
                Edit_Comments_TR.Text = "";
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Second-slot picker, built the same way as Btn_Attach_PA_Click.
        /// </summary>
        private void Btn_Attach_TR_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_Attach_TR));

                Intent intent = new Intent(Intent.ActionOpenDocument);
                intent.PutExtra(Intent.ExtraMimeTypes, mimetypes);
                intent.SetType("*/*");
                intent.SetAction(Intent.ActionGetContent);
                intent.AddCategory(Intent.CategoryOpenable);
                // 1001 routes the result to the tax-return slot.
                StartActivityForResult(Intent.CreateChooser(intent, "Select Document"), 1001);
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// First-slot version of Btn_NoDoc_PA_Click.
        /// </summary>
        private void Btn_NoDoc_BS_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_NoDoc_BS));
                isBankStatementAttached = false;
                isBankStatmentSelected = false;
                isBankStatementNoDoc = true;
                cV_BankStatement3.Visibility = ViewStates.Visible;
                cv_BankStatement.Visibility = ViewStates.Gone;
                cV_BankStatement2.Visibility = ViewStates.Gone;
                tv_BankStatement.Visibility = ViewStates.Gone;


                tv_Add_Comments_BS.Visibility = ViewStates.Gone;
                Edit_Add_Comments_BS.Visibility = ViewStates.Visible;

                btn_AddComment_BS.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.erde_empty), Resources.GetString(Resource.String.app_name));
                lv_NoDOC_Attached_BS.Visibility = ViewStates.Visible;
                lv1_NoDOC_Attached_BS.Visibility = ViewStates.Gone;


                Edit_Add_Comments_BS.Text = "";
                tv_Add_Comments_BS.Text = "";
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// First-slot camera button.
        /// </summary>
        private void Btn_TakePhoto_BS_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_TakePhoto_BS));

                Intent takePicture = new Intent(MediaStore.ActionImageCapture);
                if (takePicture.ResolveActivity(Context.PackageManager) != null)
                {
                    // The photo arrives in OnActivityResult under request code 0.
                    StartActivityForResult(takePicture, 0);
                }
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }
        /// <summary>
        /// Encodes to WebP, decodes, and encodes again, returning the second encoding or null on
        /// error.
        /// </summary>
        public byte[] compressBytes_OLD(Bitmap bitmap)
        {
            byte[] byteArray = null;
            byte[] byteArray2 = null;
            try
            {
                MemoryStream stream = new MemoryStream();
                bitmap.Compress(Bitmap.CompressFormat.Webp, 100, stream);
                byteArray = stream.ToArray();

                Bitmap b = BitmapFactory.DecodeByteArray(byteArray, 0, byteArray.Length);

                MemoryStream stream2 = new MemoryStream();
                b.Compress(Bitmap.CompressFormat.Webp, 100, stream2);
               byteArray2= stream2.ToArray();
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
            return byteArray2;

        }
        /// <summary>
        /// Encodes the bitmap losslessly as PNG, where the quality value 0 has no effect. Returns
        /// null if encoding throws, and the caller's .Length check then throws into its catch.
        /// </summary>
        public byte[] compressBytes(Bitmap bitmap)
        {
            byte[] byteArray = null;
            try
            {
                MemoryStream stream = new MemoryStream();
                // The whole PNG is held in memory. OnActivityResult measures the length of this
                // array against the size limit.
                bitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
              
              byteArray = stream.ToArray();

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
            return byteArray;

        }
        /// <summary>
        /// Reads the stream one byte at a time. Any error is logged, and the bytes read so far are
        /// returned, which may be none.
        /// </summary>
        public byte[] convertFileToBytes(Android.Net.Uri uri)
        {
            // Collects each byte into a List, then copies it into an array.
            List<byte> list = new List<byte>();
            try
            {
                var contentStream = Android.App.Application.Context.ContentResolver.OpenInputStream(uri);

                using (var ms = new MemoryStream())
                {

                    int result;
                    // ReadByte returns 0–255 for each byte and -1 at the end of the stream, so the
                    // cast to byte keeps every value exactly.
                    while ((result = contentStream.ReadByte()) != -1)
                    {
                        list.Add((byte)result);
                    }

                }
                return list.ToArray();
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
            return list.ToArray();

        }

        /// <summary>
        /// Reads the whole content stream into memory in 4 KB chunks. A URI that cannot be opened
        /// throws to the caller.
        /// </summary>
        public async Task<byte[]> convertFileToBytesAsync(Android.Net.Uri uri)
        {

            // Reads in 4,096-byte chunks. A 10,000-byte file is read as 4,096, 4,096 and 1,808
            // bytes, then a read of 0 ends the loop.
            byte[] buffer = new byte[4096];
            var stream = Android.App.Application.Context.ContentResolver.OpenInputStream(uri);

            int bytesRead = 0;
            using (var ms = new MemoryStream())
            {
                // ReadAsync returns 0 only at the end of the stream, so short reads in the middle
                // do not stop the loop early.
                while ((bytesRead = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    ms.Write(buffer, 0, bytesRead);

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns the display name of a content URI, or the URI path if the provider returns no
        /// cursor. Returns null on any error.
        /// </summary>
        public string getPath(Android.Net.Uri uri)
        {
            string result = null;
            try
            {
                // Only the display-name column is requested.
                string[] projection = { MediaStore.MediaColumns.DisplayName };
                Android.Database.ICursor cursor = Android.App.Application.Context.ContentResolver.Query(uri, projection, null, null, null);

                if (cursor == null) result = uri.Path;
                else
                {
                    // If the cursor is empty, MoveToFirst returns false and GetString throws. The
                    // catch then leaves the result null.
                    cursor.MoveToFirst();
                    int idx = cursor.GetColumnIndexOrThrow(projection[0]);
                    result = cursor.GetString(idx);
                    cursor.Close();
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
            return result;

        }
        /// <summary>
        /// Reads the display name and size of a content URI and returns the size in whole, rounded
        /// megabytes rather than bytes. Any failure is logged, and the function then returns a
        /// FileInfo with whatever fields had been filled before the failure.
        /// </summary>
        FileInfo GetPathToFile(Android.Net.Uri uri)
        {
            // FileInfo here has fileName and fileSize members, so it is the project's own type
            // rather than System.IO.FileInfo. On every path the caller gets an object, never null.
            string realPathString = "";
            FileInfo fileInfo = new FileInfo();
            try
            {
                using (var cursor = Application.Context.ContentResolver.Query(uri, null, null, null,null))
                {
                    // The first query's result is never used for the return value, but a null
                    // cursor here throws, and that throw skips the second query. As a result, the
                    // null check below only protects the second query.
                    cursor.MoveToFirst();
                    var docId = cursor.GetString(0);
                    realPathString = docId.Substring(docId.LastIndexOf(":") + 1);
                }

                string selection = "_id =? ";
                using (var cursor = Application.Context.ContentResolver.Query(uri, null, null, null, null))
                {
                    if (cursor == null)
                    {
                        return fileInfo;
                    }
                    // GetColumnIndexOrThrow throws when a provider does not expose
                    // OpenableColumns.Size or DisplayName. In that case the exception is caught
                    // below and a FileInfo with empty fields is returned.
                    var sizeIndex = cursor.GetColumnIndexOrThrow(OpenableColumns.Size);
                    var nameIndex = cursor.GetColumnIndexOrThrow(OpenableColumns.DisplayName);

                    // MoveToFirst runs after the column indexes are found. An empty cursor then
                    // throws in GetString, and the catch returns fileInfo with its fields unset.
                    cursor.MoveToFirst();
                    fileInfo.fileName = cursor.GetString(nameIndex);
                    fileInfo.fileSize = cursor.GetLong(sizeIndex);

                    // Convert.ToInt64 on a double rounds halves to even, so 10.5 MB becomes 10 and
                    // passes the limit, while 11.5 MB becomes 12.
                    fileInfo.fileSize = Convert.ToInt64(ConvertBytesToMegabytes(fileInfo.fileSize));
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }
            return fileInfo;
        }

        /// <summary>
        /// Dispatches results from the camera and the document picker by request code: 0, 1 and 2
        /// are camera shots for the first, second and third requested document, and 1000, 1001 and
        /// 1002 are picked files for the same three slots. Each slot has three mutually exclusive
        /// flags: Selected means a camera bitmap held in memory, Attached means a content URI read
        /// at upload time, and NoDoc means the applicant gave a reason instead of a file.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            
            // The base call runs first, outside the try, so it always runs even if the slot
            // handling below throws.
            base.OnActivityResult(requestCode, resultCode, data);
            try
            {
                // A cancelled camera or picker returns a result other than Ok or a null Intent, so
                // no branch runs and the slot keeps whatever state it had before.
                if (requestCode == 0 && resultCode == (int)Result.Ok && data != null)
                {
                    // The "data" extra of an image-capture result is only the small thumbnail
                    // bitmap, because no output URI is passed when the camera is started. That
                    // thumbnail is what gets uploaded.
                    Bitmap bitmap = (Bitmap)data.Extras.Get("data");

                    BankStatementBytes = compressBytes(bitmap);

                    // ConvertBytesToMegabytes returns a fractional value, so this check rejects
                    // anything strictly over 10 MB. For example, 10,485,761 bytes gives 10.000001
                    // and fails, while exactly 10,485,760 bytes passes.
                    if (ConvertBytesToMegabytes(BankStatementBytes.Length) > FileSizeLimit)
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, FileSizeErrorMessage, false);
                    }
                    else
                    {
                        // Accepting a photo clears the Attached flag, so an earlier picked URI for
                        // this slot is no longer read on upload.
                        isBankStatmentSelected = true;
                        isBankStatementAttached = false;
                        isBankStatementNoDoc = false;
                        // The pattern gives eight date digits, an underscore and six time digits.
                        // Two captures within the same second get the same name.
                        string timeStamp = new Android.Icu.Text.SimpleDateFormat("yyyyMMdd_HHmmss").Format(new Java.Util.Date());
                        // The name ends in ".jpg" even though compressBytes encodes the bitmap as
                        // PNG. The upload sends this name unchanged.
                        bankStatement_fileName = "IMG_" + timeStamp + ".jpg";
                        // The preview shows the thumbnail bitmap itself, not the PNG bytes that
                        // will be uploaded.
                        IV_BS.SetImageBitmap(bitmap);
                        tv_bankStatement_fileName.Text = bankStatement_fileName;
                    }
                }
                else if (requestCode == 1000 && resultCode == (int)Result.Ok && data != null)
                {

                    // data.Data is the content URI the picker returned.
                    var uri = data.Data;
                    FileInfo fileInfo = GetPathToFile(uri);
                    // fileSize here comes from GetPathToFile, which converts the size to whole
                    // megabytes with Convert.ToInt64, and that call rounds to the nearest integer.
                    // A 10.4 MB file becomes 10 and passes the check, while a 10.6 MB file becomes
                    // 11 and is rejected. If the size query fails, fileSize stays at its default
                    // and the file passes.
                    if (fileInfo.fileSize > FileSizeLimit)
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, FileSizeErrorMessage, false);
                    }
                    else
                    {
                        string path = fileInfo.fileName;
                        // If the provider gives no display name, nothing is recorded for the slot,
                        // and the applicant sees the upload buttons again with no message.
                        if (!String.IsNullOrEmpty(path))
                        {
                            // The extension comparison is case-sensitive, so "PHOTO.JPG" is not
                            // previewed and shows the generic document icon instead. A name with
                            // no dot yields the whole name as its extension, because LastIndexOf
                            // returns -1 and the substring then starts at 0.
                            string extension = (path.Substring(path.LastIndexOf(".") + 1));
                            if (ImageExtensions.Contains(extension))
                            {
                                IV_BS.SetImageURI(uri);
                            }
                            else
                            {
                                IV_BS.SetImageResource(Resource.Drawable.additional_documents);
                            }

                            // Only the URI is kept here. The bytes are read later, in UploadDocs,
                            // so the grant to read this URI has to still be valid when Continue is
                            // pressed.
                            bankStatementUri = uri;
                            // Keeps the part after the last slash. A display name with no slash is
                            // kept whole, because LastIndexOf gives -1 and the substring starts at
                            // 0.
                            path = path.Substring(path.LastIndexOf("/") + 1);


                            isBankStatmentSelected = false;
                            isBankStatementAttached = true;
                            isBankStatementNoDoc = false;
                            bankStatement_fileName = path;
                            // The label is the attached resource text, a slash and the file name.
                            tv_bankStatement_fileName.Text = Resources.GetString(Resource.String.attached) + "/" + path;
                        }

                    }
                }

                else if (requestCode == 1 && resultCode == (int)Result.Ok && data != null)
                {
                    // Second-slot camera result, handled the same way as request code 0.
                    Bitmap bitmap = (Bitmap)data.Extras.Get("data");

                    TaxReturnBytes = compressBytes(bitmap);
                    if (ConvertBytesToMegabytes(TaxReturnBytes.Length) > FileSizeLimit)
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, FileSizeErrorMessage, false);
                    }
                    else
                    {
                        IV_TR.SetImageBitmap(bitmap);
                        string timeStamp2 = new Android.Icu.Text.SimpleDateFormat("yyyyMMdd_HHmmss").Format(new Java.Util.Date());
                        taxReturn_fileName = "IMG_" + timeStamp2 + ".jpg";
                        isTaxReurnAttched = false;
                        isTaxRetunSelected = true;
                        isTaxReturnNoDoc = false;
                        tv_taxReturn_fileName.Text = taxReturn_fileName;
                    }
                }
                else if (requestCode == 1001 && resultCode == (int)Result.Ok && data != null)
                {

                    // Second-slot picker result, handled the same way as request code 1000.
                    var uri = data.Data;
                    FileInfo fileInfo = GetPathToFile(uri);
                    if (fileInfo.fileSize > FileSizeLimit)
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, FileSizeErrorMessage, false);
                    }
                    else
                    {
                        string path = fileInfo.fileName;
                        if (!String.IsNullOrEmpty(path))
                        {
                            string extension = (path.Substring(path.LastIndexOf(".") + 1));
                            if (ImageExtensions.Contains(extension))
                            {
                                IV_TR.SetImageURI(uri);
                            }
                            else
                            {
                                IV_TR.SetImageResource(Resource.Drawable.additional_documents);
                            }

                            taxReturnUri = uri;
                            path = path.Substring(path.LastIndexOf("/") + 1);
                            isTaxRetunSelected = false;
                            isTaxReurnAttched = true;
                            isTaxReturnNoDoc = false;
                            taxReturn_fileName = path;
                            tv_taxReturn_fileName.Text = Resources.GetString(Resource.String.attached) + "/" + path;
                        }


                    }
                }
                else if (requestCode == 2 && resultCode == (int)Result.Ok && data != null)
                {
                    // Third-slot camera result, handled the same way as request code 0.
                    Bitmap bitmap = (Bitmap)data.Extras.Get("data");

                    AddressBytes = compressBytes(bitmap);

                    if (ConvertBytesToMegabytes(AddressBytes.Length) > FileSizeLimit)
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, FileSizeErrorMessage, false);
                    }
                    else
                    {
                        IV_PA.SetImageBitmap(bitmap);
                        isAddressAttached = false;
                        isAddressNoDoc = false;
                        isAddressSelected = true;
                         string timeStamp3 = new Android.Icu.Text.SimpleDateFormat("yyyyMMdd_HHmmss").Format(new Java.Util.Date());
                        address_fileName = "IMG_" + timeStamp3 + ".jpg";

                        tv_address_fileName.Text = address_fileName;
                    }

                }
                else if (requestCode == 1002 && resultCode == (int)Result.Ok && data != null)
                {

                    // Third-slot picker result, handled the same way as request code 1000.
                    var uri = data.Data;
                    FileInfo fileInfo = GetPathToFile(uri);
                    if (fileInfo.fileSize > FileSizeLimit)
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, FileSizeErrorMessage, false);
                    }
                    else
                    {
                        string path = fileInfo.fileName;
                        if (!String.IsNullOrEmpty(path))
                        {
                            string extension = (path.Substring(path.LastIndexOf(".") + 1));
                            if (ImageExtensions.Contains(extension))
                            {
                                IV_PA.SetImageURI(uri);
                            }
                            else
                            {
                                IV_PA.SetImageResource(Resource.Drawable.additional_documents);
                            }

                            addressUri = uri;
                            path = path.Substring(path.LastIndexOf("/") + 1);
                            isAddressSelected = false;
                            isAddressAttached = true;
                            isAddressNoDoc = false;
                            address_fileName = path;
                            tv_address_fileName.Text = Resources.GetString(Resource.String.attached) + "/" + path;
                        }

                    }
                }

                // The card layout is recalculated after every result, including cancelled ones. A
                // slot that is already attached or captured therefore stays on its "done" card.
                if (isBankStatementAttached || isBankStatmentSelected)
                {
                    cv_BankStatement.Visibility = ViewStates.Gone;
                    cV_BankStatement2.Visibility = ViewStates.Visible;

                    tv_BankStatement.Visibility = ViewStates.Gone;
                    tv_bankStatement_NoDoc.Visibility = ViewStates.Gone;

                    CD_BS.Visibility = ViewStates.Visible;
                    btn_EditDoc_BS.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.edit_document), Resources.GetString(Resource.String.btn_edit_doc));
                    tv_bankStatement_fileName.Visibility = ViewStates.Visible;
                }
                if (isTaxReurnAttched || isTaxRetunSelected)
                {
                    cv_txtReturn.Visibility = ViewStates.Gone;
                    cV_TaxReturn2.Visibility = ViewStates.Visible;

                    tv_taxReturn.Visibility = ViewStates.Gone;
                    tv_taxReturn_NoDoc.Visibility = ViewStates.Gone;

                    CD_TR.Visibility = ViewStates.Visible;
                    btn_EditDoc_TR.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.edit_document), Resources.GetString(Resource.String.btn_edit_doc));
                    tv_taxReturn_fileName.Visibility = ViewStates.Visible;
                }
                if (isAddressAttached || isAddressSelected)
                {
                    cv_Address.Visibility = ViewStates.Gone;
                    cV_Address2.Visibility = ViewStates.Visible;

                    tv_Address.Visibility = ViewStates.Gone;
                    tv_address_NoDoc.Visibility = ViewStates.Gone;

                    CD_PA.Visibility = ViewStates.Visible;
                    btn_EditDoc_PA.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.edit_document), Resources.GetString(Resource.String.btn_edit_doc));
                    tv_address_fileName.Visibility = ViewStates.Visible;
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
                commonErrorMessages.ShowErrorAlertDialog(Activity, e.Message, false);
            }
        }

        /// <summary>
        /// First-slot version of Btn_EditDoc_PA_Click. Unlike the other two, its catch also shows
        /// the exception message in a dialog.
        /// </summary>
        private void Btn_EditDoc_BS_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_EditDoc_BS));

                cv_BankStatement.Visibility = ViewStates.Visible;
                cV_BankStatement2.Visibility = ViewStates.Gone;

                tv_BankStatement.Visibility = ViewStates.Visible;

                isBankStatementAttached = false;
                isBankStatementNoDoc = false;
                isBankStatmentSelected = false;
                Edit_Comments_BS.Text = "";


            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
                commonErrorMessages.ShowErrorAlertDialog(Activity, e1.Message, false);
            }
        }
        /// <summary>
        /// Uses binary megabytes. For example, 5,242,880 bytes gives 5.0. The float divisor means
        /// very large byte counts lose precision, but they remain well above the 10 MB limit.
        /// </summary>
        public double ConvertBytesToMegabytes(long bytes)
        {
            return (bytes / 1024f) / 1024f;
        }
        /// <summary>
        /// First-slot picker; its result arrives under request code 1000, the same value as
        /// PickImageId.
        /// </summary>
        private void Btn_Attach_BS_Click(object sender, EventArgs e)
        {
            try
            {
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_Attach_BS));

                Intent intent = new Intent(Intent.ActionOpenDocument);
                intent.PutExtra(Intent.ExtraMimeTypes, mimetypes);
                intent.SetType("*/*");
                intent.SetAction(Intent.ActionGetContent);
                intent.AddCategory(Intent.CategoryOpenable);
                // 1000 routes the result to the bank-statement slot.
                StartActivityForResult(Intent.CreateChooser(intent, "Select Document"), 1000);
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);
            }
        }

        /// <summary>
        /// Checks, in this order: every slot holding a file has a comment, every no-document slot
        /// has a saved reason, and at least one slot has been filled. Only when all three pass does
        /// it start the upload. Slots the applicant left untouched are skipped rather than blocked.
        /// </summary>
        async void BtnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // The event is logged before any check, so refused attempts are logged too.
                AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.btn_next));

                // Each of these three checks returns as soon as it fails, so only the first slot
                // with a missing description is reported.
                if (isBankStatementAttached || isBankStatmentSelected)
                {
                    // A slot with a file needs a description in Edit_Comments_*. A no-document
                    // slot is checked separately below, against the saved text in
                    // tv_Add_Comments_*, not the edit box.
                    if (string.IsNullOrEmpty(Edit_Comments_BS.Text))
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.description_about), Resources.GetString(Resource.String.comment)) + tv_BankStatement.Text, false);
                        return;
                    }
                }
                // Second slot, checked only when it holds a file or photo.
                if (isTaxReurnAttched || isTaxRetunSelected)
                {
                    if (string.IsNullOrEmpty(Edit_Comments_TR.Text))
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.description_about), Resources.GetString(Resource.String.comment)) + tv_taxReturn.Text, false);
                        return;
                    }
                }
                if (isAddressAttached || isAddressSelected)
                {
                    if (string.IsNullOrEmpty(Edit_Comments_PA.Text))
                    {
                        commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.description_about), Resources.GetString(Resource.String.comment)) + tv_Address.Text, false);
                        return;
                    }
                }
                // The reason is read from the TextView that Btn_AddComment_*_Click fills. Text
                // that was typed but never saved with that button stays empty here, so the check
                // fails.
                if (isBankStatementNoDoc && string.IsNullOrEmpty(tv_Add_Comments_BS.Text))
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.description_about), Resources.GetString(Resource.String.comment)) + tv_BankStatement.Text, false);
                }
                else if (isAddressNoDoc && string.IsNullOrEmpty(tv_Add_Comments_PA.Text))
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.description_about), Resources.GetString(Resource.String.comment)) + tv_Address.Text, false);
                }
                else if (isTaxReturnNoDoc && string.IsNullOrEmpty(tv_Add_Comments_TR.Text))
                {
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.description_about), Resources.GetString(Resource.String.comment)) + tv_taxReturn.Text, false);
                }
                else if(!isBankStatementAttached && !isBankStatmentSelected && !isBankStatementNoDoc && !isTaxReurnAttched && !isTaxRetunSelected && !isTaxReturnNoDoc && !isAddressAttached && !isAddressSelected && !isAddressNoDoc)
                { 
                     commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.doctoupload_errormessage), Resources.GetString(Resource.String.nodoc_desc)),false);              

                }
                else
                {
                    // UploadDocs is async void and is not awaited, so this handler returns before
                    // the upload ends. UploadDocs shows its own errors.
                    UploadDocs();
                }
            }
            catch (Exception e1)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e1);

            }
        }

        /// <summary>
        /// Creates the fragment. The Arguments bundle is created but left empty, because all the
        /// data is passed through fields instead.
        /// </summary>
        public static AdditionalDocumentsFragment NewInstance(DashboardToFileUpload dashboardToFileUpload)
        {
            var fragment = new AdditionalDocumentsFragment { Arguments = new Bundle() };
            fragment.sendDataToFragment(dashboardToFileUpload);
            return fragment;
        }

        /// <summary>
        /// Equals the bank-statement picker code, 1000, that OnActivityResult checks for.
        /// </summary>
        public static readonly int PickImageId = 1000;

        /// <summary>
        /// Builds three upload requests that share one set of credit-application, transaction and
        /// person objects. It then sends only the slots that were filled, runs those uploads in
        /// parallel, and shows success only if none of the responses carries validation text.
        /// </summary>
        public async void UploadDocs()
        {
            // Any non-empty value left here at the end is shown in one error dialog after the try.
            string errorMessage = "";
            bool result = true;
            try
            {
                UtilMethods.ResetTimer(Activity);
                // Every request carries the identifiers that getCreditCardStatus stored.
                AddDocumentResponse response = new AddDocumentResponse();
                // All three requests point to the same creditApplicationInfoObj,
                // transactionDetailObj and sourceEntryPersonObj instances.
                BankStatementUploadReq.CreditApplicationInfo = creditApplicationInfoObj;
                BankStatementUploadReq.TransactionDetail = transactionDetailObj;
                BankStatementUploadReq.FileUploadRequestDetail.SourceEntryPerson = sourceEntryPersonObj;

                TaxReturnUploadReq.CreditApplicationInfo = creditApplicationInfoObj;
                TaxReturnUploadReq.TransactionDetail = transactionDetailObj;
                TaxReturnUploadReq.FileUploadRequestDetail.SourceEntryPerson = sourceEntryPersonObj;

                AddressUploadReq.CreditApplicationInfo = creditApplicationInfoObj;
                AddressUploadReq.TransactionDetail = transactionDetailObj;
                AddressUploadReq.FileUploadRequestDetail.SourceEntryPerson = sourceEntryPersonObj;
                // The bar is shown before any file is read, and every later path dismisses it: the
                // no-task return, the success path and the catch.
                hpProgressBar.ShowProgress(Activity, "", false);
                
                // Description and file name are first set from the slot's description box and
                // stored name. The no-document branches below overwrite both.
                BankStatementUploadReq.FileUploadRequestDetail.FileDetails.CreditAppDocID = BankStatementCreditAppDocId;
                BankStatementUploadReq.FileUploadRequestDetail.FileDetails.FileDescription = Edit_Comments_BS.Text;
                BankStatementUploadReq.FileUploadRequestDetail.FileDetails.ObvoriaCreditRequestId = ObvoriaCreditRequestId;
                BankStatementUploadReq.FileUploadRequestDetail.FileDetails.RequestId = RequestId;
                BankStatementUploadReq.FileUploadRequestDetail.FileDetails.FileName = bankStatement_fileName;

                TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.CreditAppDocID = TaxReturnCreditAppDocId;
                TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.FileDescription = Edit_Comments_TR.Text;
                TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.FileName = taxReturn_fileName;
                TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.ObvoriaCreditRequestId = ObvoriaCreditRequestId;
                TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.RequestId = RequestId;

                AddressUploadReq.FileUploadRequestDetail.FileDetails.CreditAppDocID = AddressCreditAppDocId;
                AddressUploadReq.FileUploadRequestDetail.FileDetails.FileDescription = Edit_Comments_PA.Text;
                AddressUploadReq.FileUploadRequestDetail.FileDetails.FileName = address_fileName;
                AddressUploadReq.FileUploadRequestDetail.FileDetails.ObvoriaCreditRequestId = ObvoriaCreditRequestId;
                AddressUploadReq.FileUploadRequestDetail.FileDetails.RequestId = RequestId;

                // The three branches match only when exactly one flag in the slot is set. The
                // click and result handlers always clear the other two flags, so one of these
                // branches always applies to a filled slot.
                if (isBankStatementAttached && !isBankStatmentSelected && !isBankStatementNoDoc)
                {                   

                  // The file is read from the URI only now, at upload time. If the URI can no
                  // longer be opened, the exception aborts the whole upload and its message is
                  // shown to the applicant.
                  BankStatementBytes = await convertFileToBytesAsync(bankStatementUri);

                    // The server contract takes file content as an int array with one element per
                    // byte. For example, bytes 0xFF 0x01 become [255, 1], which is about four
                    // times the memory of the raw bytes.
                    BankStatementUploadReq.FileUploadRequestDetail.FileDetails.FileContent = BankStatementBytes.Select(x => (int)x).ToArray();
                }
                else if (!isBankStatementAttached && isBankStatmentSelected && !isBankStatementNoDoc)
                {

                    // Camera bytes were already captured in OnActivityResult, so no read is needed
                    // here.
                    BankStatementUploadReq.FileUploadRequestDetail.FileDetails.FileContent = BankStatementBytes.Select(x => (int)x).ToArray();
                }
                else if (!isBankStatementAttached && !isBankStatmentSelected && isBankStatementNoDoc)
                {
                    // The saved reason from the TextView replaces the empty description box as the
                    // file description.
                    BankStatementUploadReq.FileUploadRequestDetail.FileDetails.FileDescription = tv_Add_Comments_BS.Text;
                    // A no-document entry is sent as a single zero element with the localized
                    // "nodoc" name. The applicant's reason replaces the file description.
                    BankStatementUploadReq.FileUploadRequestDetail.FileDetails.FileContent = new int[1];
                    BankStatementUploadReq.FileUploadRequestDetail.FileDetails.FileName = Resources.GetString(Resource.String.nodoc);
                }

                if (isTaxReurnAttched && !isTaxRetunSelected && !isTaxReturnNoDoc)
                {

                    TaxReturnBytes = await convertFileToBytesAsync(taxReturnUri);

                    TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.FileContent = TaxReturnBytes.Select(x => (int)x).ToArray();
                }
                else if (!isTaxReurnAttched && isTaxRetunSelected && !isTaxReturnNoDoc)
                {
                    
                    TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.FileContent = TaxReturnBytes.Select(x => (int)x).ToArray();
                }
                else if (!isTaxReurnAttched && !isTaxRetunSelected && isTaxReturnNoDoc)
                {
                    TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.FileDescription = tv_Add_Comments_TR.Text;
                    TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.FileContent = new int[1];
                    TaxReturnUploadReq.FileUploadRequestDetail.FileDetails.FileName = Resources.GetString(Resource.String.nodoc);
                }

                if (isAddressAttached && !isAddressSelected && !isAddressNoDoc)
                {
                    AddressBytes = await convertFileToBytesAsync(addressUri);
                    AddressUploadReq.FileUploadRequestDetail.FileDetails.FileContent = AddressBytes.Select(x => (int)x).ToArray();

                }
                else if (!isAddressAttached && isAddressSelected && !isAddressNoDoc)
                {
                    AddressUploadReq.FileUploadRequestDetail.FileDetails.FileContent = AddressBytes.Select(x => (int)x).ToArray();
                }
                else if (!isAddressAttached && !isAddressSelected && isAddressNoDoc)
                {
                    AddressUploadReq.FileUploadRequestDetail.FileDetails.FileDescription = tv_Add_Comments_PA.Text;
                    AddressUploadReq.FileUploadRequestDetail.FileDetails.FileContent = new int[1];
                    AddressUploadReq.FileUploadRequestDetail.FileDetails.FileName = Resources.GetString(Resource.String.nodoc);
                }

                // Only the tasks for filled slots are added here; an untouched slot's task
                // variable stays null.
                List<System.Threading.Tasks.Task<AddDocumentResponse>> listOfTasks = new List<System.Threading.Tasks.Task<AddDocumentResponse>>();

                System.Threading.Tasks.Task<AddDocumentResponse> bankStatementTask = null;
                System.Threading.Tasks.Task<AddDocumentResponse> taxReturnTask = null;
                System.Threading.Tasks.Task<AddDocumentResponse> addressTask = null;

                if (isBankStatementAttached || isBankStatementNoDoc || isBankStatmentSelected )
                {
                    // Each upload runs on a pool thread and blocks on .Result there, so the UI
                    // thread is not blocked while it waits. The request is passed as the state
                    // argument rather than captured from the enclosing scope.
                    bankStatementTask = System.Threading.Tasks.Task.Factory.StartNew((bankStatementObj) =>
                {
                    // The state argument is cast back to the request passed after the lambda.
                    AddDocumentsRequest BankStatementUploadReq1 = (AddDocumentsRequest)bankStatementObj;
                    AddDocumentService addDocumentService = new AddDocumentService();
                    // Each task builds its own service and reads the device cookies for the upload
                    // URI, so the three uploads share no connection objects.
                    Uri addDocumentStatusUri = new Uri(SellaRen.addDocumentsStatusUri);
                    var cookieContainer = UtilMethods.GetCookiesFromDevice(addDocumentStatusUri);
                    return addDocumentService.FileUploadStatus(BankStatementUploadReq1, cookieContainer).Result;

                }, BankStatementUploadReq);

                    listOfTasks.Add(bankStatementTask);
                }
                // Second-slot upload, using the same flags as the branch that built its content.
                if (isTaxRetunSelected || isTaxReturnNoDoc || isTaxReurnAttched)
                {
                    taxReturnTask = System.Threading.Tasks.Task.Factory.StartNew((taxReturnObj) =>
                 {
                     AddDocumentsRequest TaxReturnUploadReq1 = (AddDocumentsRequest)taxReturnObj;
                     AddDocumentService addDocumentService = new AddDocumentService();
                     Uri addDocumentStatusUri = new Uri(SellaRen.addDocumentsStatusUri);
                     var cookieContainer = UtilMethods.GetCookiesFromDevice(addDocumentStatusUri);
                     return addDocumentService.FileUploadStatus(TaxReturnUploadReq1, cookieContainer).Result;

                 }, TaxReturnUploadReq);

                    listOfTasks.Add(taxReturnTask);
                }
                // Third-slot upload. Unlike the other two tasks, it also logs an event before
                // sending.
                if (isAddressAttached || isAddressNoDoc || isAddressSelected)
                {
                    addressTask = System.Threading.Tasks.Task.Factory.StartNew((addessObj) =>
               {
                   AddDocumentsRequest AddressUploadReq1 = (AddDocumentsRequest)addessObj;
                   AddDocumentService addDocumentService = new AddDocumentService();
                   Uri addDocumentStatusUri = new Uri(SellaRen.addDocumentsStatusUri);

                   // This call reads Resources on a pool thread, not the UI thread.
                   AppLoggerDroid.GetEvent(Activity, TAG, Resources.GetString(Resource.String.Btn_TakePhoto_PA));

                    var cookieContainer = UtilMethods.GetCookiesFromDevice(addDocumentStatusUri);
                   return addDocumentService.FileUploadStatus(AddressUploadReq1, cookieContainer).Result;

               }, AddressUploadReq);

                    listOfTasks.Add(addressTask);
                }
                // BtnNext_Click already stops this case before calling, so here it only closes the
                // bar and repeats the same message.
                if (listOfTasks.Count == 0)
                {
                    hpProgressBar.DismissProgres();
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.doctoupload_errormessage), Resources.GetString(Resource.String.nodoc_desc)), false);
                    return;
                }
                // WhenAll rethrows the first failure after every task finishes. The catch below
                // then shows that message, even if some uploads succeeded.
                await System.Threading.Tasks.Task.WhenAll(listOfTasks.ToArray());

                hpProgressBar.DismissProgres();
                // Collects the server's validation text across slots. An empty result after all
                // checks means every upload succeeded.
                string validationMessage = "";

                // The same flag tests that chose which tasks to start are used here, so .Result is
                // only read from tasks that exist. The first slot that returns validation text
                // stops the later slots from being checked.
                if (!isBankStatementAttached && !isBankStatementNoDoc && !isBankStatmentSelected)
                {
                    validationMessage = "";
                }
                else
                {
                    // For example, if the first slot returns "Bad file\n", the second and third
                    // results are never read and that text becomes the error.
                    validationMessage = validationMessage + checkValidationMessages(bankStatementTask.Result);
                }
                if (string.IsNullOrEmpty(validationMessage))
                {
                    if (!isTaxRetunSelected && !isTaxReturnNoDoc && !isTaxReurnAttched)
                    {
                        validationMessage = "";
                    }
                    else
                    {
                        validationMessage = validationMessage + checkValidationMessages(taxReturnTask.Result);
                    }
                }
                if (string.IsNullOrEmpty(validationMessage))
                {
                    if (!isAddressAttached && !isAddressNoDoc && !isAddressSelected)
                    {
                        validationMessage = "";
                    }
                    else
                    {
                        validationMessage = validationMessage + checkValidationMessages(addressTask.Result);
                    }
                }

                if (!string.IsNullOrEmpty(validationMessage))
                {
                    errorMessage = validationMessage;
                }
                else
                {
                    // The success dialog is built with this fragment's Context and FragmentManager
                    // and shown with an empty title.
                    documetSuccessDialog = new DocumentSuccessDialog(Context, FragmentManager);
                    documetSuccessDialog.SetTitle("");
                    documetSuccessDialog.Show();

                    result = true;
                }
            }
            catch (Exception e)
            {
                // Task failures, unreadable URIs and null references all end here, and their
                // message goes to the same dialog as validation text.
                errorMessage = e.Message;
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, e);
            }

            // Both the validation path and the exception path reach this one dialog.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage, false);
                result = false;
            }

        }

        /// <summary>
        /// Called by NewInstance before the fragment is attached, so the data lives only in fields
        /// and not in Arguments. If Android recreates the fragment, these objects go back to the
        /// empty defaults set when the fields were declared.
        /// </summary>
        public void sendDataToFragment(DashboardToFileUpload dashboardToFileUpload)
        {
            this.transactionDetailObj = dashboardToFileUpload.transactionDetailType;
            this.creditApplicationInfoObj = dashboardToFileUpload.creditApplicationInfoType;
            // Each request gets its own GetSourceEntryPerson result: one here for uploads and one
            // below for the status request.
            this.sourceEntryPersonObj = UtilMethods.GetSourceEntryPerson();

            // The status request and the upload requests share the same transaction detail object.
            this.creditRequestType.TransactionDetail = transactionDetailObj;
            // Prepares the status request that OnViewCreated sends. If that request is still the
            // empty default at that point, it goes out with no application id.
            this.creditRequestType.GetCreditRequestStatusRequestDetail.CreditApplicationId = dashboardToFileUpload.CreditApplicationId;
            this.creditRequestType.SourceEntryPerson = UtilMethods.GetSourceEntryPerson();
        }


        /// <summary>
        /// Hides every document title and card.
        /// </summary>
        public void hideLabels()
        {
            // Only the titles and the upload-choice cards are hidden; the done and no-document
            // cards keep their state.
            tv_BankStatement.Visibility = ViewStates.Gone;
            tv_BankStatement2.Visibility = ViewStates.Gone;
            tv_BankStatement3.Visibility = ViewStates.Gone;
            cv_BankStatement.Visibility = ViewStates.Gone;

            tv_taxReturn.Visibility = ViewStates.Gone;
            tv_taxReturn2.Visibility = ViewStates.Gone;
            tv_taxReturn3.Visibility = ViewStates.Gone;
            cv_txtReturn.Visibility = ViewStates.Gone;


            tv_Address.Visibility = ViewStates.Gone;
            tv_Address2.Visibility = ViewStates.Gone;
            tv_address3.Visibility = ViewStates.Gone;
            cv_Address.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Loads the lender's requested documents and maps the first three, in order, to the
        /// bank-statement, tax-return and address slots, whatever each entry actually is. Any entry
        /// after the third is read only for the guarantor check. On any error it shows the message
        /// and restarts MainActivity.
        /// </summary>
        public async void getCreditCardStatus(GetCreditRequestStatusRequestType creditRequestType)
        {
            string errorMessage = "";
            bool res = true;
            bool isPersonalOrCorporateGuarantor = false;
            try
            {
                // The timer is reset and the bar shown before the request starts, and the bar is
                // dismissed on both the success and catch paths.
                UtilMethods.ResetTimer(Activity);
                hpProgressBar.ShowProgress(Activity, "", false);

                // The status call runs on a pool thread and blocks there on .Result, so the UI
                // thread only awaits the task.
                var creditCardStatusTask = System.Threading.Tasks.Task.Factory.StartNew((obj) =>
                {
                    GetCreditRequestStatusRequestType requestType = (GetCreditRequestStatusRequestType)obj;
                    // The request payload is logged from the pool thread before it is sent.
                    AppLoggerDroid.ServicePayload(Resources.GetString(Resource.String.credit_application_image), requestType, Activity);

                    AddDocumentService addDocumentService = new AddDocumentService();
                    Uri creditRequestStatusUri = new Uri(SellaRen.creditrequeststatusUri);
                    var cookieContainer = UtilMethods.GetCookiesFromDevice(creditRequestStatusUri);
                    return addDocumentService.GetCreditRequestStatus(requestType, cookieContainer).Result;

                }, creditRequestType);

                // WhenAll over one task is the same as awaiting it, and a failure rethrows into
                // the catch below.
                await Task.WhenAll(new Task[] { creditCardStatusTask });

                // The task has already completed, so reading Result here does not block.
                GetCreditRequestStatusResponseType creditCardStatusResponse = creditCardStatusTask.Result;

                hpProgressBar.DismissProgres();
                string validationMessage = "";
                if (creditCardStatusResponse != null)
                {
                    if (creditCardStatusResponse.TransactionResult.ResultSuccess)
                    {
                        if (creditCardStatusResponse.GetCreditRequestStatusResponseDetail != null)
                        {
                            // If a value cannot be converted, Convert.ToInt32 throws, and the
                            // catch shows the message and navigates to MainActivity.
                            RequestId = Convert.ToInt32(creditCardStatusResponse.GetCreditRequestStatusResponseDetail.RequestId);
                            ObvoriaCreditRequestId = Convert.ToInt32(creditCardStatusResponse.GetCreditRequestStatusResponseDetail.ObvoriaCreditRequestId);

                            // The shared list is replaced on every successful call, so it holds
                            // only comments from the latest response.
                            CommonClass.CreditAppDocComments = new List<string>();
                            // A null document list throws here and takes the error path that
                            // returns to MainActivity.
                            foreach (var creditAppDoc in creditCardStatusResponse.GetCreditRequestStatusResponseDetail.CreditApplDocDetail)
                            {
                                // DocNumber is a field that is never reset. A second call on the
                                // same fragment keeps counting past 3, so no slot is filled on
                                // that call, and the layout logic at the end depends on this final
                                // count.
                                DocNumber++;
                                // The first entry fills the first slot's id, comment and all three
                                // title views, and shows its upload card.
                                if (DocNumber == 1)
                                {
                                    BankStatementCreditAppDocId = creditAppDoc.CreditAppDocID;
                                    BankStatementDocComments = creditAppDoc.CreditAppDocComments;
                                    tv_BankStatement.Text = creditAppDoc.CreditAppDocDescription;
                                    tv_BankStatement2.Text = creditAppDoc.CreditAppDocDescription;
                                    tv_BankStatement3.Text = creditAppDoc.CreditAppDocDescription;
                                    cv_BankStatement.Visibility = ViewStates.Visible;
                                    if (!string.IsNullOrEmpty(BankStatementDocComments))
                                    {
                                        // Here validationMessage collects lender comments for the
                                        // banner, not errors. For comments "Need all pages" and ""
                                        // on the first two entries it becomes "Need all pages\n".
                                        validationMessage = validationMessage + BankStatementDocComments + "\n";
                                    }
                                    // Only the first slot's comment is added to the shared list.
                                    // Comments for the second and third slots appear only in the
                                    // combined banner text.
                                    if (CommonClass.CreditAppDocComments != null)
                                    {
                                        CommonClass.CreditAppDocComments.Add(BankStatementDocComments);
                                    }
                                }
                                else if (DocNumber == 2)
                                {
                                    // The second entry fills the second slot the same way.
                                    TaxReturnCreditAppDocId = creditAppDoc.CreditAppDocID;
                                    TaxReturnDocComments = creditAppDoc.CreditAppDocComments;
                                    tv_taxReturn.Text = creditAppDoc.CreditAppDocDescription;
                                    tv_taxReturn2.Text = creditAppDoc.CreditAppDocDescription;
                                    tv_taxReturn3.Text = creditAppDoc.CreditAppDocDescription;
                                    cv_txtReturn.Visibility = ViewStates.Visible;

                                    if (!string.IsNullOrEmpty(TaxReturnDocComments))
                                    {
                                        validationMessage = validationMessage + TaxReturnDocComments + "\n";
                                    }
                                }
                                else if (DocNumber == 3)
                                {
                                    // The third entry fills the third slot the same way.
                                    AddressCreditAppDocId = creditAppDoc.CreditAppDocID;
                                    AddressDocComments = creditAppDoc.CreditAppDocComments;
                                    tv_Address.Text = creditAppDoc.CreditAppDocDescription;
                                    tv_Address2.Text = creditAppDoc.CreditAppDocDescription;
                                    tv_address3.Text = creditAppDoc.CreditAppDocDescription;
                                    cv_Address.Visibility = ViewStates.Visible;

                                    if (!string.IsNullOrEmpty(AddressDocComments))
                                    {
                                        validationMessage = validationMessage + AddressDocComments + "\n";
                                    }
                                }

                                // A guarantor document is matched by comparing its trimmed
                                // description with fixed resource strings. Any wording difference
                                // from the server means this check is not triggered.
                                if (creditAppDoc.CreditAppDocDescription.Trim() == Resources.GetString(Resource.String.personal_guarantor) || creditAppDoc.CreditAppDocDescription.Trim() == Resources.GetString(Resource.String.Corporate_Guarantor))
                                {
                                    isPersonalOrCorporateGuarantor = true;
                                }

                            }
                            // These writes go to static members of AdditionalDocPagerFragment, so
                            // that fragment has to be created and its views bound before this
                            // point. Otherwise the write throws and the error path navigates away.
                            AdditionalDocPagerFragment.tv_CreditAppDocComments.Text = validationMessage;

                            // One matching entry anywhere in the list is enough to show this
                            // dialog.
                            if (isPersonalOrCorporateGuarantor)
                            {
                                // The dialog's OK button leaves this screen, so a guarantor
                                // request cannot go on to upload from here.
                                Android.App.AlertDialog.Builder alerDialog = new Android.App.AlertDialog.Builder(Activity);
                                var alert = alerDialog.Create();

                                string title = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.signedby), GetString(Resource.String.noguarantordoc));
                                alert.SetTitle(title);

                                alert.SetMessage(UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.policyguarantor), GetString(Resource.String.noguarantordoc1)));

                                string btnOk = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.alertdialog_ok), Resources.GetString(Resource.String.ok));
                                // The handler dismisses the alert, relabels the host's title, and
                                // starts MainActivity with the same from=login extra that the
                                // error path uses.
                                alert.SetButton(btnOk, (c, ev) =>
                                {
                                    ((Dialog)alert).Dismiss();
                                    // The cast requires the host activity to be MainActivity;
                                    // another host makes this handler throw.
                                    MainActivity mainActivity = (MainActivity)Activity;
                                    mainActivity.tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.dashboardfragment_dashboardname), Resources.GetString(Resource.String.dashboard));

                                    Intent intent = new Intent(Activity, typeof(MainActivity));
                                    intent.PutExtra("from", "login");
                                    Activity.StartActivity(intent);
                                });
                                alert.Show();
                            }

                        }
                        else
                        {
                            errorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.apierror_unknownerror), Resources.GetString(Resource.String.unknownerror));
                        }
                    }
                    else
                    {
                        // With an unsuccessful result, every validation text is joined one per
                        // line. For "A" and "B" the message is "A\n B\n" without the space.
                        var messages = "";
                        foreach (Validations validation in creditCardStatusResponse.TransactionResult.Validation)
                        {
                            messages = messages + validation.ValidationText + "\n";
                        }
                        errorMessage = messages;
                    }
                }
                else
                {
                    // A null response is reported with the same unknown-error text as a missing
                    // detail block.
                    errorMessage = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.apierror_unknownerror), Resources.GetString(Resource.String.unknownerror));
                }

                // Runs on every outcome that does not throw, including the error paths, before any
                // error dialog appears.
                AdditionalDocPagerFragment.pager.CurrentItem = 1;
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
                errorMessage = e.Message;
                hpProgressBar.DismissProgres();
            }


            // Any non-empty error shows one dialog and then leads to the restart below.
            if (!string.IsNullOrEmpty(errorMessage))  //if error to show
            {
                commonErrorMessages.ShowErrorAlertDialog(Activity, errorMessage, false);
                res = false;
            }
            else
            {
                // On success the loading layout is replaced by the document slots.
                mainLoadingLayout.Visibility = ViewStates.Gone;
                mainLayout.Visibility = ViewStates.Visible;
            }

            if (!res)
            {
                // StartActivity is called right after the error dialog is shown, so MainActivity
                // opens while the dialog is still up.
                Intent intent = new Intent(Context, typeof(MainActivity));
                intent.PutExtra("from", "login");
                StartActivity(intent);
            }
            // Hides the slots the server did not request. With one document the tax-return card is
            // set Invisible, not Gone, so it still takes up layout space. With zero documents all
            // three cards stay as the layout defines them.
            if (DocNumber == 2)
            {
                cv_Address.Visibility = ViewStates.Gone;
                tv_Address.Visibility = ViewStates.Gone;
            }
            else if (DocNumber == 1)
            {
                cv_txtReturn.Visibility = ViewStates.Invisible;
                tv_taxReturn.Visibility = ViewStates.Invisible;

                cv_Address.Visibility = ViewStates.Gone;
                tv_Address.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Joins every validation text in a response, one per line. An empty result means success.
        /// A null response, or one with no TransactionResult, is treated as an unknown error.
        /// </summary>
        public string checkValidationMessages(AddDocumentResponse addDocumentResponse)
        {
            string res = "";
            try
            {
                // A null response and a missing TransactionResult both produce the unknownerror
                // text, so UploadDocs treats either as a failed upload.
                if (addDocumentResponse != null)
                {
                    if (addDocumentResponse.TransactionResult != null)
                    {
                        // A TransactionResult whose Validation list is null throws here. The
                        // exception message then becomes the error text shown for that slot.
                        foreach (Validations validationType in addDocumentResponse.TransactionResult.Validation)
                        {
                            // For validations "A" and "B" the result is "A\nB\n", which UploadDocs
                            // shows as it is.
                            res = res + validationType.ValidationText + "\n";
                        }
                    }
                    else
                    {
                        // The unknownerror resource is used without localization here.
                        res = Resources.GetString(Resource.String.unknownerror);
                    }
                }
                else
                {
                    res = Resources.GetString(Resource.String.unknownerror);
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, e);
                res = e.Message;
            }

            return res;
        }
    }
}
