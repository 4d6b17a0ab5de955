/*
 * Shows a RecyclerView list of saved firm quote payment options, where each row has a collapsed
 * view, an expanded view, and buttons to accept, download a PDF, edit or delete the quote. The
 * adapter builds and binds the rows, and attaches one set of click handlers to each view holder.
 * Those handlers call async service methods, which load identity data from stored configuration
 * through getConfigResponse, show a progress dialog, call the back end and then update the list,
 * shared static fields or other fragments. Per-adapter busy flags, plus the static IsAccepted,
 * stop repeated taps from starting a second request while one is still running.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using System;
using System.Collections.Generic;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using Android.Widget;
using Android.Support.V4.App;
using Android.OS;
using FastPass.Models;
using Newtonsoft.Json;
using System.Linq;
using Android.Webkit;
using Android.Graphics;
using System.Threading.Tasks;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.fragments;
using FastPass.Services;
using System.Net;
using FastPass.Utilities;

namespace FastPass.Droid.view.dataadapters
{
    class FirmQuoteItemAdapter : RecyclerView.Adapter
    {
        public event EventHandler<FirmQuoteItemAdapterClickEventArgs> ItemClick;
        public event EventHandler<FirmQuoteItemAdapterClickEventArgs> ItemLongClick;
        /// <summary>
        /// Held by reference, not copied, so the row removal in DeleteSavedFirmQuote also removes
        /// the element from the list the caller passed in.
        /// </summary>
        List<LeasePaymentOption> items;
        public Context ctx;
        HPProgressBar hPProgressBar;
        CommonErrorMessages commonErrorMessages;
        /// <summary>
        /// Sent as the screen name with every analytics event this adapter logs, and passed to
        /// APIResponse.CreatePDF.
        /// </summary>
        public static string TAG = "FirmQuote List";
        public static long pricingRequestID = 0;
        /// <summary>
        /// Permission request codes kept on the adapter; the download handler's permission request
        /// passes DashboardRecyclerViewAdapter.WriteExternalStorage rather than either of these.
        /// </summary>
        public int ReadExternalStorage = 1;
        public int WriteExternalStorage = 2;

        /// <summary>
        /// Request identity data. getConfigResponse refreshes these before each service call, and
        /// they keep their previous values when stored configuration lacks a part.
        /// </summary>
        private TransactionDetail transactionDetail = new TransactionDetail();
        private SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        private APIResponse APIResponse = new APIResponse();
        public String countrycode = "";
        ISharedPreferences configSettingPrefs;
        /// <summary>
        /// The holder whose expanded panel was last opened with iv_show. Opening another row first
        /// collapses this one, so only one row opened that way is expanded at a time. iv_hide does
        /// not clear it.
        /// </summary>
        FirmQuoteItemAdapterViewHolder Prev_holder;
        /// <summary>
        /// Static, so it is shared by every instance of this adapter. While it is true, taps on any
        /// Accept button do nothing.
        /// </summary>
        public static bool IsAccepted = false;
        /// <summary>
        /// Per-adapter busy flags. Each is set when its operation starts and checked by the
        /// matching tap handler, so a second tap during the await is ignored. Each finish path
        /// clears it, except that a successful Returnresponse leaves IsEdited true.
        /// </summary>
        bool IsDeleted, IsEdited, IsPDFCreated;
        public String FQ_DownloadPDF;
        string quoteacceptance;
        /// <summary>
        /// These hold the views of the most recently inflated row only. setFonts styles them once
        /// at creation, and after that every row is reached through its own holder.
        /// </summary>
        TextView tv_accept, tv_MonthTerm_new, tv_FMVLeaseType_new, tv_amount_new, tv_freq_new,
           tv_MonthTerm_old, tv_FMVLeaseType_old, tv_amount_old, tv_freq_old, createPDFBtn, editBtn, deleteBtn;
        List<AddProductDetails> addproductarraylist = new List<AddProductDetails>();
        int getColorGreen, getColorGray;
        Color Green, Gray;
        /// <summary>
        /// Decides whether every Accept button is live or only rows ready for acceptance; the
        /// constructor sets it from the user's access level.
        /// </summary>
        public bool isAcceptProposalEnable = true;
        /// <summary>
        /// Holders that already have their click handlers attached. RecyclerView binds the same
        /// holder again and again, and each += would add another delegate, so without this set one
        /// tap would fire the handler once per past binding.
        /// </summary>
        private HashSet<FirmQuoteItemAdapterViewHolder> wiredHolders = new HashSet<FirmQuoteItemAdapterViewHolder>();
        /// <summary>
        /// Two separate try blocks are used so that a failure in the first still lets the
        /// preferences below load. For example, if no configuration is stored, the first block
        /// throws and is logged, and isAcceptProposalEnable keeps its default of true.
        /// </summary>
        public FirmQuoteItemAdapter(List<LeasePaymentOption> data, Context context)
        {
            try
            {
                items = data;
                ctx = context;
                hPProgressBar = new androidutils.HPProgressBar(context);
                commonErrorMessages = CommonErrorMessages.Instance;
                getColorGreen = ContextCompat.GetColor(ctx, Resource.Color.LightishGreen);
                Green = new Color(getColorGreen);
                getColorGray = ContextCompat.GetColor(ctx, Resource.Color.Gray);
                Gray = new Color(getColorGray);
                FQ_DownloadPDF = ctx.Resources.GetString(Resource.String.FQReviewfragment_Download_PDF);
                ConfigSettingsResponse rs = UtilMethods.GetConfigSettingsFromDevice();
                // Users whose contact access level equals the UnqualifiedUserAccess resource get
                // the restricted Accept mode in OnBindViewHolder.
                if (rs.ConfigurationDataset.UserProfile.UserContactAccessLevelCd == ctx.GetString(Resource.String.UnqualifiedUserAccess))
                {
                    isAcceptProposalEnable = false;
                }
                else
                {
                    isAcceptProposalEnable = true;
                }
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
            try
            {
                // Installs a VM policy built with no detections or penalties. This replaces
                // whatever process-wide StrictMode VM policy was active before.
                StrictMode.VmPolicy.Builder builder = new StrictMode.VmPolicy.Builder();
                StrictMode.SetVmPolicy(builder.Build());
                // Kept for the Edit handler, which falls back to this general configuration when
                // the firm-quote copy has no dataset.
                configSettingPrefs = Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        // Create new views (invoked by the layout manager)
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflates with attachToRoot false because RecyclerView attaches the row itself. On
            // any exception this returns null after logging.
            try
            {
                View itemView = null;
                int layoutId = Resource.Layout.item_firmquote_newandold_list;
                itemView = LayoutInflater.From(parent.Context).
                            Inflate(layoutId, parent, false);

                tv_accept = itemView.FindViewById<TextView>(Resource.Id.tv_accept);
                tv_MonthTerm_new = itemView.FindViewById<TextView>(Resource.Id.tv_MonthTerm_new);
                tv_FMVLeaseType_new = itemView.FindViewById<TextView>(Resource.Id.tv_FMVLeaseType_new);
                tv_amount_new = itemView.FindViewById<TextView>(Resource.Id.tv_amount_new);
                tv_freq_new = itemView.FindViewById<TextView>(Resource.Id.tv_freq_new);
                tv_MonthTerm_old = itemView.FindViewById<TextView>(Resource.Id.tv_MonthTerm_old);
                tv_FMVLeaseType_old = itemView.FindViewById<TextView>(Resource.Id.tv_FMVLeaseType_old);
                tv_amount_old = itemView.FindViewById<TextView>(Resource.Id.tv_amount_old);
                tv_freq_old = itemView.FindViewById<TextView>(Resource.Id.tv_freq_old);
                createPDFBtn = itemView.FindViewById<TextView>(Resource.Id.tv_createPDF);
                editBtn = itemView.FindViewById<TextView>(Resource.Id.tv_edit);
                deleteBtn = itemView.FindViewById<TextView>(Resource.Id.tv_delete);
                // Must run after the FindViewById lookups above, because it reads the fields they
                // just filled.
                setFonts();
                // The holder receives OnClick and OnLongClick, which re-raise its taps as the
                // adapter's ItemClick and ItemLongClick events.
                FirmQuoteItemAdapterViewHolder vh = new FirmQuoteItemAdapterViewHolder(itemView, OnClick, OnLongClick);
                return vh;
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
                return null;
            }
        }

        // Replace the contents of a view (invoked by the layout manager)
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            // Any exception, such as a null Type or PaymentTerm, or a holder of another type
            // making the cast yield null, aborts the rest of this binding. The failure is logged
            // and handlers are not attached on that pass.
            try
            {
                //Get element from your dataset at this position and replace the contents of the view
                //with that element
                var item = items[viewHolder.AdapterPosition];
                var holder = viewHolder as FirmQuoteItemAdapterViewHolder;
                // The expanded view's term uses the localized months text, while the collapsed
                // view uses the plain tv_months resource.
                holder.tv_MonthTerm_new.Text = items[position].LeaseTerm + " " + UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.FQReviewfragment_Months), ctx.GetString(Resource.String.Common_Months_ID));
                holder.tv_MonthTerm_old.Text = items[position].LeaseTerm + " " + ctx.GetString(Resource.String.tv_months);
                holder.tv_createPDF.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.FQReviewfragment_Download_PDF), ctx.GetString(Resource.String.FQReviewfragment_Download_PDF_ID));
                holder.tv_edit.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.FQReviewfragment_Edit), ctx.GetString(Resource.String.Common_Edit_ID));
                holder.tv_delete.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.FQ_Delete_Key), ctx.GetString(Resource.String.Common_Delete_ID));
                // Publishes the first row's show button through the static Firmquotethird.iv_show
                // field, so other code can reach it.
                if (position == 0)
                {
                    Firmquotethird.iv_show = holder.iv_show;
                }
                // In full mode every row's Accept is green and tappable. In restricted mode the
                // label changes, and only rows whose ReadyForCDSAcceptance equals the ContainsSS
                // resource stay active; all others are grey and disabled.
                if (isAcceptProposalEnable)
                {
                    holder.tv_Accept.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.review_accept_and_sign), ctx.GetString(Resource.String.Review_Accept_ID));
                    holder.tv_Accept.Enabled = true;
                    holder.tv_Accept.Clickable = true;
                    holder.tv_Accept.SetTextColor(Green);
                }
                else
                {
                    holder.tv_Accept.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.FirmQuoteAccept_key), ctx.GetString(Resource.String.FirmQuoteAccept_Value));
                    if (!string.IsNullOrEmpty(items[position].ReadyForCDSAcceptance) &&
                         items[position].ReadyForCDSAcceptance == ctx.GetString(Resource.String.ContainsSS))
                    {
                        holder.tv_Accept.Enabled = true;
                        holder.tv_Accept.Clickable = true;
                        holder.tv_Accept.SetTextColor(Green);
                    }
                    else
                    {
                        holder.tv_Accept.Enabled = false;
                        holder.tv_Accept.Clickable = false;
                        holder.tv_Accept.SetTextColor(Gray);
                    }
                }

                // Known lease types are shown through localization. Any other value is shown as
                // raw text. A null Type throws here.
                if (items[position].Type.Equals(ctx.GetString(Resource.String.LeaseOption_FPO)))
                {
                    holder.tv_FMVLeaseType_new.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.LeaseOption_FPO));
                    holder.tv_FMVLeaseType_old.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.LeaseOption_FPO));
                }
                else if (items[position].Type.Equals(ctx.GetString(Resource.String.LeaseOption_FMV)))
                {
                    holder.tv_FMVLeaseType_new.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.LeaseOption_FMV));
                    holder.tv_FMVLeaseType_old.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.LeaseOption_FMV));
                }
                else if (items[position].Type.Equals(ctx.GetString(Resource.String.LeaseOption_ST)))
                {
                    holder.tv_FMVLeaseType_new.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.LeaseOption_ST));
                    holder.tv_FMVLeaseType_old.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.LeaseOption_ST));
                }
                else
                {
                    holder.tv_FMVLeaseType_new.Text = items[position].Type;
                    holder.tv_FMVLeaseType_old.Text = items[position].Type;
                }
                // The amount ends with "/" so that the frequency text shown beside it reads as its
                // period.
                holder.tv_amount_new.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(items[position].PaymentAmount.ToString()) + "/";
                holder.tv_amount_old.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(items[position].PaymentAmount.ToString()) + "/";
                // Only monthly and quarterly are mapped. For any other PaymentTerm both frequency
                // views keep whatever text the recycled holder already had.
                if (items[position].PaymentTerm.Equals(ctx.GetString(Resource.String.monthly)))
                {
                    holder.tv_freq_new.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.monthly));
                    holder.tv_freq_old.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.monthly));
                }
                else if (items[position].PaymentTerm.Equals(ctx.GetString(Resource.String.quarterly)))
                {
                    holder.tv_freq_new.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.quarterly));
                    holder.tv_freq_old.Text = UtilMethods.GetLocalization(ctx.GetString(Resource.String.quarterly));
                }
                // Click event
                if (!wiredHolders.Add(holder)) return;
                // Reaching this point means the holder was just added to wiredHolders, so these
                // handlers attach once per holder. They read the holder's position when tapped,
                // not the position captured at bind time, so they stay correct after rebinding.
                holder.tv_Accept.Click += (s, e) =>
                {
                    try
                    {
                        // A row ready for acceptance goes straight to e-signature. Any other row
                        // opens the customer information screen so details can be collected first.
                        if (!IsAccepted)
                        {
                            // The null check and the comparison both read the holder's current
                            // AdapterPosition.
                            if (!string.IsNullOrEmpty(items[holder.AdapterPosition].ReadyForCDSAcceptance) &&
                                items[holder.AdapterPosition].ReadyForCDSAcceptance == ctx.GetString(Resource.String.ContainsSS))
                            {
                                ALRITRO.Droid.Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Analytics_FQReview_AcceptAndSignButtonClick));
                                // `_ =` discards the task, so the tap returns at once.
                                // SubmitAcceptQuote catches its own exceptions and resets
                                // IsAccepted when it finishes.
                                int pos = holder.Position;
                                _ = SubmitAcceptQuote(items[pos].CreditApplicationNumber, items[pos].QuoteNumber);

                            }
                            else
                            {
                                ALRITRO.Droid.Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Analytics_FQReview_AcceptButtonClick));
                                // The assigned row replaces the new instance at once. IsAccepted
                                // is set only after navigation, and nothing in this branch clears
                                // it again.
                                LeasePaymentOption firmQuoteOption = new LeasePaymentOption();
                                firmQuoteOption = items[holder.AdapterPosition];
                                NavigateToCustomerInfo(firmQuoteOption);
                                IsAccepted = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };
                //click events
                holder.iv_show.Click += (s, e) =>
                {
                    try
                    {
                        // Collapses the previously expanded row before expanding this one. If the
                        // previous row is this same row, it ends up expanded.
                        if (Prev_holder != null)
                        {
                            Prev_holder.ll_second.Visibility = ViewStates.Gone;
                            Prev_holder.ll_first.Visibility = ViewStates.Visible;
                        }
                        holder.ll_second.Visibility = ViewStates.Visible;
                        holder.ll_first.Visibility = ViewStates.Gone;
                        Prev_holder = holder;
                    }
                    catch (Exception ex)
                    {
                        ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };
                holder.iv_hide.Click += (s, e) =>
                {
                    try
                    {
                        holder.ll_second.Visibility = ViewStates.Gone;
                        holder.ll_first.Visibility = ViewStates.Visible;
                    }
                    catch (Exception ex)
                    {
                        ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };
                holder.tv_createPDF.Click += (s, e) =>
                {
                    try
                    {
                        // Does nothing while a download is in progress. When offline, it shows the
                        // localized network error instead.
                        if (!IsPDFCreated)
                        {
                            if (UtilMethods.IsNetworkAvailable(ctx))
                            {
                                // When CheckPermission returns true, this tap only requests
                                // storage permission. The download runs only on a tap where it
                                // returns false.
                                if (UtilMethods.CheckPermission(ctx))
                                {
                                    // Requires ctx to be an Activity. The request result goes to
                                    // that activity and not to this adapter, so the download does
                                    // not start by itself afterwards.
                                    ActivityCompat.RequestPermissions((Activity)ctx, new string[]
                                   {
                                       Manifest.Permission.ReadExternalStorage,
                                       Manifest.Permission.WriteExternalStorage
                                   }, DashboardRecyclerViewAdapter.WriteExternalStorage);
                                }
                                else
                                {
                                    int pos = holder.Position;
                                    // A quote number or application number of zero skips the
                                    // download without any message.
                                    if (items[pos].QuoteNumber != 0 && items[pos].CreditApplicationNumber != 0)
                                    {
                                        ALRITRO.Droid.Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Analytics_FQReview_DownloadPDFButtonClick));
                                        CreateFirmQuotePDF(items[pos].QuoteNumber, items[pos].CreditApplicationNumber);
                                    }
                                }
                            }
                            else
                            {
                                commonErrorMessages.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Network_Error_Message_English), ctx.Resources.GetString(Resource.String.Network_Error_Message_ID)), false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };
                //Edit
                holder.tv_edit.Click += (s, e) =>
                {
                    try
                    {
                        // isFQEdit starts false on each tap and becomes true again only when the
                        // device is offline or an exception is thrown.
                        CommonClass.isFQEdit = false;
                        if (!IsEdited)
                        {
                            ALRITRO.Droid.Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Analytics_FQReview_EditButtonClick));
                            if (UtilMethods.IsNetworkAvailable(ctx))
                            {
                                CommonClass.IsFirmQuoteInEditState = true;
                                ConfigSettingCommonCode configSettingCommonCode = new ConfigSettingCommonCode();
                                ISharedPreferences prefs = Application.Context.GetSharedPreferences(SellaRen.FQDataPref, FileCreationMode.Private);
                                ConfigSettingsResponse crs = configSettingCommonCode.GettSharedPreferanceConfigData(prefs, SellaRen.GetFQDataPref);
                                // A firm-quote configuration that exists but has no dataset is
                                // replaced by the general configuration. If nothing is stored at
                                // all, crs is null and the read below throws into the catch.
                                if (crs != null && crs.ConfigurationDataset == null)
                                {
                                    crs = configSettingCommonCode.GettSharedPreferanceConfigData(configSettingPrefs, SellaRen.getConfigData);
                                }
                                int pos = holder.Position;
                                UserPreferences userPreferences = crs.ConfigurationDataset.UserPreferences;
                                userPreferences.FQLeaseTypes = items[pos].Type;
                                userPreferences.FQLeaseTerms = items[pos].LeaseTerm;
                                userPreferences.FQFrequencies = items[pos].PaymentTerm;
                                crs.ConfigurationDataset.UserPreferences = userPreferences;
                                // The row's type, term and frequency are always written to the
                                // firm-quote preferences, even when crs came from the general
                                // configuration.
                                configSettingCommonCode.SetSharedPreferanceConfigData(crs, prefs, SellaRen.GetFQDataPref);
                                // The null test and the value both use the holder's current
                                // position.
                                String program = UtilMethods.ProgramType(String.IsNullOrEmpty(items[pos].Program) ? "" : items[pos].Program);
                                // Convert.ToInt32 throws OverflowException for numbers outside the
                                // int range; the catch below handles it.
                                FirmquoteFragment.CreditApplicationId = Convert.ToInt32(items[pos].CreditApplicationNumber);
                                ISharedPreferences prefsprogram = Android.App.Application.Context.GetSharedPreferences(SellaRen.FQProgram, FileCreationMode.Private);
                                ISharedPreferencesEditor editorprogram = prefsprogram.Edit();
                                editorprogram.PutString(SellaRen.GetEditFQProgram, program);
                                editorprogram.Apply();
                                ISharedPreferences prefs_commission = Application.Context.GetSharedPreferences(SellaRen.FQCommission, FileCreationMode.Private);
                                ISharedPreferencesEditor editor_commission = prefs_commission.Edit();
                                // The margin uplift is stored as text produced by ToString, not as
                                // a number.
                                editor_commission.PutString(SellaRen.GetFQCommission, items[pos].MarginUpliftPercentage.ToString());
                                editor_commission.Apply();
                                // On the two-call path, Returnresponse rebuilds the product list
                                // from the row's equipment before moving the pager. Otherwise the
                                // pager moves to its first page at once.
                                if (CommonClass.IsFirmQuoteTwoApiCall)
                                {
                                    Returnresponse(items[pos].EquipmentList);
                                }
                                else
                                {
                                    IsEdited = true;
                                    FirmquotepagerFragment.pager.CurrentItem = 0;
                                }
                            }
                            else
                            {
                                CommonClass.isFQEdit = true;
                                commonErrorMessages.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Network_Error_Message_English), ctx.Resources.GetString(Resource.String.Network_Error_Message_ID)), false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonClass.isFQEdit = true;
                        ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };
                //Delete
                holder.tv_delete.Click += (s, e) =>
                {
                    try
                    {
                        if (!IsDeleted)
                        {
                            ALRITRO.Droid.Utility.AppLoggerDroid.GetEvent(ctx, TAG, ctx.GetString(Resource.String.Analytics_FQReview_DeleteButtonClick));
                            if (UtilMethods.IsNetworkAvailable(ctx))
                            {
                                // The position captured here is the index DeleteSavedFirmQuote
                                // removes after its await. It is read at tap time so it matches
                                // the list as it is now.
                                int pos = holder.Position;
                                DeleteSavedFirmQuote(items[pos].QuoteNumber, pos, items[pos].CreditApplicationNumber, holder);
                            }
                            else
                            {
                                commonErrorMessages.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Network_Error_Message_English), ctx.Resources.GetString(Resource.String.Network_Error_Message_ID)), false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
                    }
                };
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        /// <summary>
        /// async void, so the caller cannot await it; IsDeleted is what blocks a second delete
        /// until this finishes. Only a successful result removes the row, and failures show the
        /// service validation text or a server error.
        /// </summary>
        public async void DeleteSavedFirmQuote(long quoteNumber, int position, long creditAppNumber, FirmQuoteItemAdapterViewHolder holder)
        {
            try
            {
                IsDeleted = true;
                // Requires ctx to be MainActivity; any other context throws into the catch, which
                // clears IsDeleted.
                hPProgressBar.ShowProgress((MainActivity)ctx, "", false);
                getConfigResponse();
                var quoteResponse = await APIResponse.DeleteQuote(transactionDetail, sourceEntryPerson, creditAppNumber, quoteNumber, ctx, ctx.GetString(Resource.String.FQ_Deletion_API));
                DeleteSavedFirmQuoteResponse deleteSavedFirmQuoteResponse = quoteResponse;
                if (deleteSavedFirmQuoteResponse != null)
                {
                    if (deleteSavedFirmQuoteResponse.TransactionResult.ResultSuccess)
                    {
                        // Removal is announced before the list changes, and NotifyDataSetChanged
                        // then rebinds every row so later rows pick up their shifted indexes.
                        NotifyItemRemoved(position);
                        items.RemoveAt(position);
                        NotifyDataSetChanged();
                        hPProgressBar.DismissProgres();
                        // Collapses the tapped holder because RecyclerView may reuse it for
                        // another quote.
                        holder.ll_second.Visibility = ViewStates.Gone;
                        holder.ll_first.Visibility = ViewStates.Visible;
                        IsDeleted = false;
                    }
                    else
                    {
                        hPProgressBar.DismissProgres();
                        IsDeleted = false;
                        // The dialog appears only when the service returned validation text. An
                        // empty result clears the progress and flag with no message.
                        string error_message = UtilMethods.GetValidationText_ErrorMessages(ctx, deleteSavedFirmQuoteResponse.TransactionResult);
                        if (!String.IsNullOrEmpty(error_message))
                        {
                            commonErrorMessages.ShowErrorAlertDialog(ctx, error_message, false);
                        }
                    }
                }
                else
                {
                    hPProgressBar.DismissProgres();
                    commonErrorMessages.ShowErrorAlertDialog(ctx, FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Server_Error_Message_English), ctx.Resources.GetString(Resource.String.Server_Error_Message_ID)), false);
                    IsDeleted = false;
                }
            }
            catch (Exception ex)
            {
                IsDeleted = false;
                hPProgressBar.DismissProgres();
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        /// <summary>
        /// Delegates the request and file handling to APIResponse.CreatePDF, which gets the
        /// localized download label and the API name. This method only manages IsPDFCreated and the
        /// progress dialog.
        /// </summary>
        public async void CreateFirmQuotePDF(long FirmQuoteId, long AppId)
        {
            bool quoteResponsePDF = false;
            try
            {
                IsPDFCreated = true;
                getConfigResponse();
                hPProgressBar.ShowProgress((MainActivity)ctx, ctx.Resources.GetString(Resource.String.loading_document), false);
                var quoteResponse = await APIResponse.CreatePDF(ctx, TAG, FQ_DownloadPDF, FirmQuoteId, AppId, 0, 0, transactionDetail, sourceEntryPerson, ctx.Resources.GetString(Resource.String.FQ_CreatePDF_API));
                quoteResponsePDF = quoteResponse;
                IsPDFCreated = false;
            }
            catch (Exception ex)
            {
                IsPDFCreated = false;
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
            // Placed after the try and catch so the progress dialog closes on both the success and
            // failure paths.
            hPProgressBar.DismissProgres();
        }
        /// <summary>
        /// Requests the document itself, writes the returned bytes to external storage and opens
        /// them with a chooser. Any validation text, server error or exception message is collected
        /// into ErrorMessage and shown once at the end.
        /// </summary>
        public async void CreateFirmQuotePDF1(long FirmQuoteId, long AppId)
        {
            String ErrorMessage = "";
            try
            {
                UtilMethods.ResetTimer(ctx);
                IsPDFCreated = true;
                QuickQuoteService quickQuoteService = new QuickQuoteService();
                CreatePDFRequest createPDFRequest = new CreatePDFRequest();
                DocumentRequest documentRequest = new DocumentRequest();
                getConfigResponse();
                createPDFRequest = new CreatePDFRequest
                {
                    TransactionDetail = transactionDetail,
                    SourceEntryPerson = sourceEntryPerson,
                    DocumentRequest = new DocumentRequest
                    {
                        AppId = AppId,
                        FirmQuoteId = FirmQuoteId
                    }
                };
                ALRITRO.Droid.Utility.AppLoggerDroid.ServicePayload(ctx.GetString(Resource.String.FQ_CreatePDF_API), createPDFRequest, ctx);
                Uri uri = new Uri(SellaRen.CreatePDFUri);
                hPProgressBar.ShowProgress((MainActivity)ctx, ctx.Resources.GetString(Resource.String.loading_document), false);
                // Uses the cookies stored for the create-PDF endpoint so the request carries the
                // current session.
                CookieContainer cookieCont = UtilMethods.GetCookiesFromDevice(uri);
                CreatePDFResponse createPDFResponse = await quickQuoteService.CreatePDF(createPDFRequest, cookieCont);
                if (createPDFResponse != null)
                {
                    if (createPDFResponse.TransactionResult.ResultSuccess)
                    {
                        byte[] result = createPDFResponse.FileDetails.FileContent;
                        string FileName = createPDFResponse.FileDetails.FileName;
                        // Resolves the server-supplied file name against the storage root and
                        // refuses any result outside it. For example, with a root of /sdcard,
                        // basePath is "/sdcard/"; "q.pdf" becomes "/sdcard/q.pdf" and passes,
                        // while "../q.pdf" becomes "/q.pdf" and throws.
                        string path = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                        string basePath = System.IO.Path.GetFullPath(path).TrimEnd('/') + "/";
                        string yourfilepath = System.IO.Path.GetFullPath(path + "/" + FileName);
                        if (!yourfilepath.StartsWith(basePath, StringComparison.Ordinal))
                        {
                            throw new UnauthorizedAccessException("Invalid file name: " + FileName);
                        }
                        System.IO.File.WriteAllBytes(yourfilepath, result);
                        Java.IO.File file = new Java.IO.File(yourfilepath);
                        file.SetReadable(true);
                        Android.Net.Uri uri1 = Android.Net.Uri.FromFile(file);
                        // The mime type is worked out here, but the intent below is typed as
                        // application/pdf.
                        String extension = MimeTypeMap.GetFileExtensionFromUrl(Android.Net.Uri.FromFile(file).ToString());
                        String mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
                        // NewTask is set because the activity is started from a context that may
                        // not be an activity; the read grant lets the chosen viewer open the file.
                        Intent intentO = new Intent(Intent.ActionView);
                        intentO.AddFlags(ActivityFlags.NewTask);
                        intentO.AddFlags(ActivityFlags.GrantReadUriPermission);
                        intentO.SetDataAndType(uri1, "application/pdf");
                        Intent intent = Intent.CreateChooser(intentO, "Open File");
                        ctx.StartActivity(intent);
                    }
                    else
                    {
                        // Each validation text is followed by a newline. For example, validations
                        // "A" and "B" give "A\nB\n".
                        foreach (Validations validation in createPDFResponse.TransactionResult.Validation)
                        {
                            ErrorMessage = ErrorMessage + validation.ValidationText + "\n";
                        }
                    }
                }
                else
                {
                    ErrorMessage = FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Server_Error_Message_English), ctx.Resources.GetString(Resource.String.Server_Error_Message_ID)); ;
                }
                IsPDFCreated = false;
                hPProgressBar.DismissProgres();
            }
            catch (Exception ex)
            {
                IsPDFCreated = false;
                // On failure the raw exception message becomes the dialog text.
                ErrorMessage = ex.Message;
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
                hPProgressBar.DismissProgres();
            }
            // Shown after the progress dialog has closed on every path, so the two dialogs never
            // overlap.
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                commonErrorMessages.ShowErrorAlertDialog(ctx, ErrorMessage, false);
            }
        }

        /// <summary>
        /// Opens the customer information step for the chosen quote. It updates the activity label
        /// and pager title, then stacks the fragment with the quote identifiers as arguments, using
        /// zero for famId and tempid.
        /// </summary>
        void NavigateToCustomerInfo(Models.LeasePaymentOption option)
        {
            try
            {
                MainActivity mianactiity = (MainActivity)ctx;
                mianactiity.tv_label.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.review_accept_and_sign), ctx.GetString(Resource.String.Review_Accept_ID));
                FirmQuoteCustomerInfoFragement fragment = new FirmQuoteCustomerInfoFragement();
                FirmquotepagerFragment.title.Text = UtilMethods.GetLocalizationString(ctx.GetString(Resource.String.Title_Customer_Information), ctx.GetString(Resource.String.Title_Customer_Information_ID));
                Bundle args = new Bundle();
                args.PutLong("creditAppId", option.CreditApplicationNumber);
                args.PutLong("famId", 0);
                args.PutLong("quoteNumber", option.QuoteNumber);
                args.PutLong("tempid", 0);
                args.PutString("ReadyForCDSAcceptance", option.ReadyForCDSAcceptance);
                fragment.Arguments = args;
                // Add rather than Replace leaves the pager beneath the new fragment. The "Accept"
                // back stack entry lets Back remove the fragment again.
                mianactiity.SupportFragmentManager.BeginTransaction().Add(Resource.Id.fragment_content, fragment).AddToBackStack("Accept").Commit();
            }
            catch (Exception ex)
            {
                // Logs with the application context so that logging still works when ctx itself
                // was the cause, for example a failed cast to MainActivity.
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }

        // Return the size of your dataset (invoked by the layout manager)
        public override int ItemCount
        {
            // Reads the live list, so it drops by one after each successful delete.
            get { return items.Count; }
        }
        void OnClick(FirmQuoteItemAdapterClickEventArgs args) => ItemClick?.Invoke(this, args);
        void OnLongClick(FirmQuoteItemAdapterClickEventArgs args) => ItemLongClick?.Invoke(this, args);

        /// <summary>
        /// Refreshes transactionDetail, sourceEntryPerson and countrycode from stored configuration
        /// before each request. Any part that is null leaves the matching field as it was.
        /// </summary>
        public void getConfigResponse()
        {
            try
            {
                ConfigSettingsResponse rs = UtilMethods.GetConfigSettingsFromDevice();
                if (rs != null)
                {
                    if (rs.TransactionDetail != null)
                    {
                        transactionDetail = rs.TransactionDetail;
                    }
                    if (rs.ConfigurationDataset != null)
                    {
                        if (rs.ConfigurationDataset.UserProfile != null)
                        {
                            UserProfile userProfileDetail = rs.ConfigurationDataset.UserProfile;
                            // The partner id is written onto whichever TransactionDetail is held
                            // now: the stored one just taken, or the previous one when none was
                            // stored.
                            transactionDetail.PartnerSupplierId = UtilMethods.GetFamPartnerId_forFAM(Android.App.Application.Context, userProfileDetail);
                            countrycode = string.IsNullOrEmpty(userProfileDetail.UserCountryCode) ? "" : userProfileDetail.UserCountryCode;
                        }
                        // Refreshed only when a configuration dataset exists.
                        sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                    }
                }
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }

        //Get product list
        //get products from ProductListService
        public async void Returnresponse(List<Equipment> equipment)
        {
            // Sets IsEdited, resets the running total and the edit state of
            // FirmQuoteAddproductFragment, then fetches the product catalogue. Each equipment
            // entry becomes an AddProductDetails line whose title comes from the matching
            // catalogue product.
            try
            {
                UtilMethods.ResetTimer(ctx);
                hPProgressBar.ShowProgress((MainActivity)ctx, "", false);
                IsEdited = true;
                decimal productunitprice = 0;
                CommonClass.FirmtotalAmount = 0;
                List<ProductListDetail> getproductlist = new List<ProductListDetail>();
                FirmQuoteService firmQuoteService = new FirmQuoteService();
                FirmQuoteAddproductFragment.editAddProductDetails = null;
                getConfigResponse();
                FirmQuoteProductRequest productListPostData = new FirmQuoteProductRequest
                {
                    TransactionDetail = transactionDetail,
                    UserName = "",
                    CountryCodeIso2 = countrycode,
                    SourceEntryPerson = sourceEntryPerson
                };
                ALRITRO.Droid.Utility.AppLoggerDroid.ServicePayload(ctx.Resources.GetString(Resource.String.FQ_AddProduct_API), productListPostData, ctx);
                Uri uri = new Uri(SellaRen.firmquoteProductListUri);
                CookieContainer cookieCont = UtilMethods.GetCookiesFromDevice(uri);
                FirmQuoteProductResponse productListResponse = new FirmQuoteProductResponse();
                productListResponse = await firmQuoteService.GetProducts(productListPostData, cookieCont);
                if (productListResponse != null)
                {
                    getproductlist = productListResponse.ProductListDetails;
                    // Stored in CommonClass before the success check, so a failed response still
                    // replaces the shared catalogue.
                    CommonClass.Addproducts_response = getproductlist;
                    if (productListResponse.TransactionResult.ResultSuccess)
                    {
                        ProductListDetail _ProductListDetail;
                        if (equipment != null)
                        {
                            if (equipment.Count > 0)
                            {
                                for (int i = 0; i < equipment.Count; i++)
                                {
                                    // Takes the first product whose group code equals the
                                    // equipment's category. Equipment with no match is skipped and
                                    // adds nothing to the total.
                                    _ProductListDetail = CommonClass.Addproducts_response.Where(p => p.ProductGroupCode == equipment[i].PCTCategory).FirstOrDefault();
                                    if (_ProductListDetail != null)
                                    {
                                        // For example, a quantity of 3 at a unit price of 250
                                        // gives a line total of 750, which is added to
                                        // CommonClass.FirmtotalAmount.
                                        productunitprice = equipment[i].Quantity * equipment[i].UnitPrice;
                                        // addproductarraylist is an adapter field that is not
                                        // cleared here, so lines from earlier calls on the same
                                        // adapter remain in it.
                                        addproductarraylist.Add(new AddProductDetails()
                                        {
                                            Quantity = equipment[i].Quantity.ToString(),
                                            Title = _ProductListDetail.ProductGroupName.ToString(),
                                            Price = equipment[i].UnitPrice.ToString(),
                                            ProductGroupCode = equipment[i].PCTCategory.ToString(),
                                            Total = CommonClass.StrTotal + UtilMethods.GetFormattedCurrency(productunitprice.ToString()),
                                            ProductGroupType = _ProductListDetail.ProductGroupType,
                                            CalculateTotal = productunitprice
                                        });
                                        // Update total with unit_price and updat TextView with latest total.
                                        CommonClass.FirmtotalAmount = CommonClass.FirmtotalAmount + productunitprice;
                                        // Writes into a static TextView of
                                        // FirmQuoteAddproductFragment, so that view must exist
                                        // before this runs.
                                        FirmQuoteAddproductFragment.text_tfa_val.Text = UtilMethods.GetAmountWithCurrencySymbolandComma(CommonClass.FirmtotalAmount.ToString());
                                    }
                                }
                                // Hands the built list to the add-product page, then moves the
                                // pager to its first page. IsEdited stays true on this path.
                                FirmQuoteAddproductFragment.addproductarraylist = addproductarraylist;
                                // binding products list
                                hPProgressBar.DismissProgres();
                                FirmquotepagerFragment.pager.CurrentItem = 0;
                            }
                            else
                            {
                                // A null or empty equipment list both show the empty-list message
                                // and clear IsEdited.
                                hPProgressBar.DismissProgres();
                                commonErrorMessages.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Empty_List_English), ctx.Resources.GetString(Resource.String.Empty_List_ID)), false);
                                IsEdited = false;
                            }
                        }
                        else
                        {
                            hPProgressBar.DismissProgres();
                            commonErrorMessages.ShowErrorAlertDialog(ctx, UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Empty_List_English), ctx.Resources.GetString(Resource.String.Empty_List_ID)), false);
                            IsEdited = false;
                        }
                    }
                    else
                    {
                        hPProgressBar.DismissProgres();
                        string error_message = FastPass.Droid.androidutils.UtilMethods.GetValidationText_ErrorMessages(ctx, productListResponse.TransactionResult);
                        IsEdited = false;
                        if (!string.IsNullOrEmpty(error_message))
                        {
                            commonErrorMessages.ShowErrorAlertDialog(ctx, error_message, false);
                        }
                    }
                }
                else
                {
                    hPProgressBar.DismissProgres();
                    commonErrorMessages.ShowErrorAlertDialog(ctx, FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Server_Error_Message_English), ctx.Resources.GetString(Resource.String.Server_Error_Message_ID)), false);
                    IsEdited = false;
                }
            }
            catch (Exception ex)
            {
                hPProgressBar.DismissProgres();
                commonErrorMessages.ShowErrorAlertDialog(ctx, FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Server_Error_Message_English), ctx.Resources.GetString(Resource.String.Server_Error_Message_ID)), false);
                IsEdited = false;
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }

        /// <summary>
        /// Always returns null; the caller discards the task. The progress dialog is shown before
        /// the try, and every exit path dismisses it.
        /// </summary>
        private async Task<string> SubmitAcceptQuote(long creditappId, long quoteNumber)
        {
            hPProgressBar.ShowProgress((MainActivity)ctx, ctx.Resources.GetString(Resource.String.loading_esignature), false);
            try
            {
                UtilMethods.ResetTimer(ctx);
                // Set again here, before any await, so that Accept taps are blocked for the whole
                // request.
                IsAccepted = true;
                // Retries only after re-authentication. With a null response, if isAuthenticated
                // is false the method re-authenticates and repeats the request; if it is true it
                // shows a server error and stops. After a successful re-authentication, a second
                // null response therefore ends the loop.
                do
                {
                    getConfigResponse();
                    ESignatureService eSignatureService = new ESignatureService();
                    EsignatureRequest eSignatureRequest = new EsignatureRequest();
                    // The signatory's name, email and phone number are sent blank; only the
                    // country and phone country code come from the user.
                    eSignatureRequest = new EsignatureRequest
                    {
                        TransactionDetail = transactionDetail,
                        SourceEntryPerson = sourceEntryPerson,
                        CustomerSignatoryApprover = new CustomerSignatoryApprover
                        {
                            FirstName = "",
                            LastName = "",
                            Email = "",
                            Country = FastPass.Droid.androidutils.UtilMethods.GetUserCountryCode(),
                            PhoneCountryCode = FastPass.Droid.androidutils.UtilMethods.GetCountryBasedPhoneCode(),
                            PhoneNumber = 0
                        },
                        CreditApplicationID = creditappId,
                        FamID = 0,
                        QuoteNumber = quoteNumber,
                        DocumenttoCustomer = true,
                        PaymentDelegationFlag = false,
                        UseAdobeEsign = false,
                        AlternateTypeTemplateID = 0
                    };
                    ALRITRO.Droid.Utility.AppLoggerDroid.ServicePayload(ctx.Resources.GetString(Resource.String.FQ_eSignature_API), eSignatureRequest, ctx);
                    Uri uri = new Uri(SellaRen.esignatureUri);
                    CookieContainer cookieCont = UtilMethods.GetCookiesFromDevice(uri);
                    EsignatureResponse response = await eSignatureService.GetResponse(eSignatureRequest, cookieCont);
                    String ErrorMessage = "";
                    if (response != null)
                    {
                        if (response.TransactionResult.ResultSuccess)
                        {
                            CreditAppCommonMethods menu = new CreditAppCommonMethods();
                            quoteacceptance = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Quote_accept), ctx.Resources.GetString(Resource.String.Quote_accept_ID));
                            menu.ShowAlertDialog(ctx, quoteacceptance, "", false, false);
                        }
                        else
                        {
                            // Only the first validation text is shown. An empty Validation list
                            // throws into the catch.
                            ErrorMessage = response.TransactionResult.Validation[0].ValidationText;
                            commonErrorMessages.ShowErrorAlertDialog(ctx, ErrorMessage, false);
                        }
                        // Any non-null response ends the method here, whether it succeeded or
                        // failed.
                        IsAccepted = false;
                        hPProgressBar.DismissProgres();
                        return null;
                    }
                    else if (SellaRen.isAuthenticated)
                    {
                        commonErrorMessages.ShowErrorAlertDialog(ctx, FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Server_Error_Message_English), ctx.Resources.GetString(Resource.String.Server_Error_Message_ID)), true);
                        break;
                    }
                    else
                    {
                        // Stores the re-authentication result globally, and the loop condition
                        // then reads that same flag.
                        UtilMethods obj = new UtilMethods();
                        SellaRen.isAuthenticated = await obj.ReAuthenticate();
                        if (!SellaRen.isAuthenticated)
                        {
                            commonErrorMessages.ShowErrorAlertDialog(ctx, FastPass.Droid.androidutils.UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.Server_Error_Message_English), ctx.Resources.GetString(Resource.String.Server_Error_Message_ID)), true);
                            break;
                        }
                    }
                } while (SellaRen.isAuthenticated);
                // Reached only after a break, that is, when a server error dialog was shown.
                IsAccepted = false;
                hPProgressBar.DismissProgres();
            }
            catch (Exception ex)
            {
                IsAccepted = false;
                hPProgressBar.DismissProgres();
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
            return null;
        }

        //Font-change
        public void setFonts()
        {
            // Styles the views of the row that was just inflated: regular for the terms, medium
            // for the buttons and Accept, the fonts_lato_black resource for amounts and
            // frequencies, and bold for lease types.
            try
            {
                string LightFont = ctx.Resources.GetString(Resource.String.fonts_regular);
                string BoldFont = ctx.Resources.GetString(Resource.String.fonts_bold);
                string MediumFont = ctx.Resources.GetString(Resource.String.fonts_medium);
                string TitleFont = ctx.Resources.GetString(Resource.String.fonts_lato_black);
                TextView[] lighTextViews = { tv_MonthTerm_old, tv_MonthTerm_new };
                CustomFontMethods.ApplyFonts_TextView(LightFont, lighTextViews);
                TextView[] mediumTextViews = { createPDFBtn, editBtn, deleteBtn, tv_accept};
                CustomFontMethods.ApplyFonts_TextView(MediumFont, mediumTextViews);
                TextView[] boldTextViews = { tv_amount_old, tv_freq_old, tv_amount_new, tv_freq_new };
                CustomFontMethods.ApplyFonts_TextView(TitleFont, boldTextViews);
                TextView[] titleTextViews = { tv_FMVLeaseType_old, tv_FMVLeaseType_new };
                CustomFontMethods.ApplyFonts_TextView(BoldFont, titleTextViews);
            }
            catch (Exception ex)
            {
                ALRITRO.Droid.Utility.AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
        }
    }
}
