/*
 * Builds the one page of an additional-documents pager for a given credit application. GetItem
 * fills a DashboardToFileUpload from the config settings stored on the device. It sets the
 * transaction detail, the partner supplier id, the user's contact details, a new transaction id
 * and the credit application id held by the adapter. The partner id given to the constructor is
 * used only when the config lookup yields 0. Any exception is logged, and a blank fragment is
 * returned in place of the documents page.
 */
using Android.Content;
using ALRITRO.Droid.Utility;
using System;
using Android.Support.V4.App;

using FastPass.Models;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.fragments;


namespace FastPass.Droid.view.dataadapters
{
    class AdditionalDocPagerAdapter : FragmentPagerAdapter
    {
        /// <summary>
        /// Constructor inputs are kept in fields for GetItem, which the pager may call later,
        /// whenever it needs the page.
        /// </summary>
        public Context ctx;
        public int CreditApplicationId;
        public String PartnerId;

        public AdditionalDocPagerAdapter(FragmentManager fm, Context context, int CreditAppId,string partnerId)
            : base(fm)
        {
            this.ctx = context;
            this.CreditApplicationId = CreditAppId;
            this.PartnerId = partnerId;
        }

        /// <summary>
        /// Exactly one page, so the position passed to GetItem is never read.
        /// </summary>
        public override int Count => 1;

        public override global::Android.Support.V4.App.Fragment GetItem(int position)
        {
            try
            {
                DashboardToFileUpload dashboardToFileUpload = new DashboardToFileUpload();
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();

                // The config's transaction detail object is assigned here, and the partner id and
                // transaction id set below are written onto that object.
                dashboardToFileUpload.transactionDetailType = configSettingsResponse.TransactionDetail;
                // The null check covers the partner id and the source entry details taken
                // from UserProfile.
                if (configSettingsResponse.ConfigurationDataset.UserProfile != null)
                {
                    dashboardToFileUpload.transactionDetailType.PartnerSupplierId = UtilMethods.GetFamPartnerId_forFAM(ctx, configSettingsResponse.ConfigurationDataset.UserProfile, null);

                    dashboardToFileUpload.sourceEntryType.Email = configSettingsResponse.ConfigurationDataset.UserProfile.Email;
                    dashboardToFileUpload.sourceEntryType.FirstName = configSettingsResponse.ConfigurationDataset.UserProfile.UserFirstName;
                    dashboardToFileUpload.sourceEntryType.LastName = configSettingsResponse.ConfigurationDataset.UserProfile.UserLastName;
                    dashboardToFileUpload.sourceEntryType.Phone = configSettingsResponse.ConfigurationDataset.UserProfile.UserPhoneNumber;
                }
                // A new transaction id is set on every GetItem call, whether or not a user profile
                // was present.
                dashboardToFileUpload.transactionDetailType.TransactionId = UtilMethods.getNewTransactionID();
                dashboardToFileUpload.creditApplicationInfoType.CreditApplicationId = CreditApplicationId;
                // The same id is stored both on the nested credit application info and on the
                // upload object itself.
                dashboardToFileUpload.CreditApplicationId = CreditApplicationId;

                // Falls back to the partner id passed in only when the config produced 0.
                // Convert.ToInt64 throws on non-numeric text, which is logged and yields an empty
                // fragment.
                if ((dashboardToFileUpload.transactionDetailType.PartnerSupplierId == 0) && !string.IsNullOrEmpty(PartnerId))
                    dashboardToFileUpload.transactionDetailType.PartnerSupplierId = Convert.ToInt64(PartnerId);

                return AdditionalDocumentsFragment.NewInstance(dashboardToFileUpload);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
            // Reached only when the try block threw, so the pager shows an empty plain fragment
            // instead of the documents page.
            return new global::Android.Support.V4.App.Fragment();
        }
    }
}
