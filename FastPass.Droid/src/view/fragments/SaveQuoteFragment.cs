/*
 * Loads the saved-quote list once, when the view is created, and does not reload it when the page
 * is shown again. OnCreateView sets the title on the host MainActivity and starts GetSavedQuotes
 * without awaiting it. The view is therefore returned at once, and the adapter is set later, when
 * the server replies. GetSavedQuotes refreshes the request header through getConfigResponse and
 * passes it to APIResponse.GetSaveQuote while a progress bar is shown.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Droid.view.dataadapters;
using FastPass.Models;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.fragments
{
    /// <summary>
    /// Lists the user's saved detail quotes, newest first; each row offers PDF, edit and delete
    /// through SaveQuoteRecyclerViewAdapter.
    /// </summary>
    public class SaveQuoteFragment : Android.Support.V4.App.Fragment
    {
        View view;
        RecyclerView rv_SaveQuoteRecyclerView;
        /// <summary>
        /// Empty until getConfigResponse finds the matching parts in the stored config; otherwise
        /// these empty objects are sent with the request.
        /// </summary>
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();
        APIResponse APIResponse = new APIResponse();
        HPProgressBar hpProgressBar;
        CommonErrorMessages commonErrorMessages;

        public static SaveQuoteFragment NewInstance()
        {
            var saveQuoteFragment = new SaveQuoteFragment { Arguments = new Bundle() };
            return saveQuoteFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UtilMethods.ResetTimer(Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated outside the try, so a view is returned even if a later binding step throws.
            view = inflater.Inflate(Resource.Layout.savequotelayout, container, false);
            try
            {
                hpProgressBar = new HPProgressBar(Activity);
                commonErrorMessages = CommonErrorMessages.Instance;
                rv_SaveQuoteRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.rv_SaveQuoteRecyclerView);
                rv_SaveQuoteRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
                ((MainActivity)Activity).tv_label.Text = UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.Nav_firmqoute), Resources.GetString(Resource.String.Key_myinventory));
                // Runs only if every step above succeeded, including the cast of Activity to
                // MainActivity; if any of them throws, the catch logs it and no list is loaded.
                GetSavedQuotes();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
            UtilMethods.ResetTimer(Activity);
            return view;
        }

        /// <summary>
        /// async void: errors are logged here. GetSaveQuote shows its own dialog when the server
        /// fails or holds no saved detail quote, and then returns null.
        /// </summary>
        async void GetSavedQuotes()
        {
            try
            {
                if (UtilMethods.IsNetworkAvailable(Activity))
                {
                    // The progress is shown before the config is read, so an exception from
                    // getConfigResponse also ends in the catch, which dismisses it.
                    hpProgressBar.ShowProgress(Activity, "", false);
                    getConfigResponse();
                    List<SaveQuoteLeasePaymentOption> savedQuotes = await APIResponse.GetSaveQuote(transactionDetail, sourceEntryPerson, Activity);
                    // Skipped when GetSaveQuote throws; the catch dismisses the progress in that
                    // case.
                    hpProgressBar.DismissProgres();
                    // A null result becomes an empty list, so the RecyclerView still gets an
                    // adapter and shows no rows.
                    rv_SaveQuoteRecyclerView.SetAdapter(new SaveQuoteRecyclerViewAdapter(savedQuotes ?? new List<SaveQuoteLeasePaymentOption>(), Activity));
                }
                else
                {
                    // Nothing retries: the list stays empty until the fragment's view is created
                    // again.
                    commonErrorMessages.ShowErrorAlertDialog(Activity, UtilMethods.GetLocalizationString(Resources.GetString(Resource.String.TOAST_MESSAGE_NETWORK_ERROR), Resources.GetString(Resource.String.COMMON_NETWORK_ERROR)), false);
                }
            }
            catch (Exception ex)
            {
                hpProgressBar.DismissProgres();
                AppLoggerDroid.TrackErrorWithException(Activity, ex);
            }
        }

        /// <summary>
        /// Takes the transaction header, partner id and source person from the stored config, as
        /// the saved-quote rows do for their own calls.
        /// </summary>
        void getConfigResponse()
        {
            // Any part missing from the stored config leaves the matching field as it was.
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
                        // Writes into whichever object transactionDetail holds at this point,
                        // which is the config's header when the config had one.
                        transactionDetail.PartnerSupplierId = UtilMethods.GetPartnerId_forFAM(Activity, configSettingsResponse.ConfigurationDataset.UserProfile, "4767774861");
                    }
                    // Refreshed whenever the config has a dataset, even if that dataset has no
                    // user profile.
                    sourceEntryPerson = UtilMethods.GetSourceEntryPerson();
                }
            }
        }
    }
}
