/*
 * Fetches the user's notification messages from the server, caches them in the local database, and
 * shows a list of messages one at a time in a modal dialog. GetNotificationsAsync builds the
 * request from the configuration stored on the device. It sends the request with the device's
 * cookies while a progress bar is up. On a successful, non-empty reply it replaces the stored
 * table and records the sync date. ShowNotificationDilogue is static, needs only a context and the
 * message list, and consumes that list from the front as the user pages through.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using FastPass.Models;
using FastPass.Services;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace FastPass.Droid.androidutils
{
    using global::Android.Gms.Tasks;
    using global::Android.Telephony;

    using FastPass.Droid.Database;

    using ALRITRO.Droid.Utility;

    using Java.Util;
    using Java.Util.Logging;

    public class CreateNotification
    {
        /// <summary>
        /// Activity used for resources, the progress bar and the database; set once by the
        /// constructor.
        /// </summary>
        Activity context;
        /// <summary>
        /// Created anew on each GetNotificationsAsync call; shown just before the request and
        /// dismissed as soon as the reply arrives.
        /// </summary>
        HPProgressBar hPProgressBar;
        public CreateNotification(Activity ctx)
        {
            context = ctx;
        }
        /// <summary>
        /// Returns true only when the reply succeeded and carried at least one message. A failed or
        /// empty reply returns false and leaves the stored messages untouched. Any exception is
        /// logged and also yields false.
        /// </summary>
        public async Task<bool> GetNotificationsAsync()
        {
            try
            {
                hPProgressBar = new HPProgressBar(context);

                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                TransactionDetail transctionDetail = configSettingsResponse.TransactionDetail;
                var notificationRequest = new NotificationRequest() { };
                Uri uri = new Uri(FastPass.Utilities.SellaRen.NotificationsUri);

                CookieContainer cookies = UtilMethods.GetCookiesFromDevice(uri);

                string accessLevelId = UtilMethods.GetUserAccessLevelId_fromConfig();


                // When the user's access level id appears, ignoring case, within the level_28
                // resource string, the request goes out with partner supplier 0 and the profile's
                // supplier id as the distributor.
                if (context.Resources.GetString(Resource.String.level_28).CaseInsensitiveContains(accessLevelId, StringComparison.InvariantCultureIgnoreCase))
                {
                    transctionDetail.PartnerSupplierId = 0;
                    transctionDetail.DistributorId = (long)configSettingsResponse.ConfigurationDataset.UserProfile.PhxSupplierId;
                }
                var sourceEntryPurson = UtilMethods.GetSourceEntryPerson();

                notificationRequest.RetrieveMessages = new RetrieveMessages() { SourceEntryPerson = sourceEntryPurson };
                notificationRequest.TransactionDetail = transctionDetail;
                
                NotificationService notificationService = new NotificationService();
                hPProgressBar.ShowProgress(context);
                // Logs the outgoing request payload under the service name before the call is
                // made.
                AppLoggerDroid.ServicePayload(context.Resources.GetString(Resource.String.SeviceName_GetNotificationDetails), notificationRequest, context);
                var response = await notificationService.GetMessages(notificationRequest, cookies);
                NotificationResponse notificationResponse = response;
                PelvovelDatabase pelvovelDatabase = new PelvovelDatabase(context);

                // Dismissed before the reply is checked, so it closes on success and failure
                // replies alike.
                hPProgressBar.DismissProgres();

                // Requires a reply with the success flag set and a non-empty message list;
                // anything else falls through to return false.
                if (notificationResponse != null && notificationResponse.TransactionResult.ResultSuccess && notificationResponse.GetMessagesResponseDetails != null && notificationResponse.GetMessagesResponseDetails.MessageDetails != null && notificationResponse.GetMessagesResponseDetails.MessageDetails.Count > 0)
                {


                    // Old rows are cleared first so the table holds exactly the messages of this
                    // reply.
                    pelvovelDatabase.DeleteTable();
                    foreach (var item in notificationResponse.GetMessagesResponseDetails.MessageDetails)
                    {
                        pelvovelDatabase.InsertIntoTable(item);
                    }
                    DateTime dateOnly = System.DateTime.Now;
                    // Only the date part is kept. For example, a sync at 15:42 stores that same
                    // day at 00:00.
                    var notificationTime = dateOnly.Date;
                    UtilMethods.SetNotificationSyncTime(notificationTime);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
                return false;
            }
        }
        /// <summary>
        /// Shows messages in a dialog, one per page, numbered from 1. In maintenance mode it shows
        /// only the first message of type SysMaintenance, with just the OK button; if there is
        /// none, the exception is logged and no dialog appears. Otherwise it starts at
        /// notifications[0], so an empty list is likewise logged without a dialog.
        /// </summary>
        public static void ShowNotificationDilogue(Context context, bool isSystemMaintance, List<MessageDetail> notifications)
        {
            try
            {
                // Page counter printed before each message; captured and incremented by the Next
                // handler.
                var notificationNumber = 1;
                Android.Views.LayoutInflater inflater = LayoutInflater.From(context);
                Android.Views.View view = inflater.Inflate(Resource.Layout.app_upgrade_notification, null);
                AlertDialog builder = new AlertDialog.Builder(context).Create();
                builder.SetView(view);
                builder.SetCanceledOnTouchOutside(false);

                var tv_next = view.FindViewById<TextView>(Resource.Id.tv_next);
                var tv_not_now = view.FindViewById<TextView>(Resource.Id.tv_not_now);
                var view2 = view.FindViewById<View>(Resource.Id.view2);
                var tv_update_message = view.FindViewById<TextView>(Resource.Id.tv_update_message);
                var tv_update_available = view.FindViewById<TextView>(Resource.Id.tv_update_available);
                // Together with the outside-touch setting above, this stops the back key and
                // outside taps from closing the dialog; only the OK button dismisses it.
                builder.SetCancelable(false);
                tv_update_available.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.message_important), context.Resources.GetString(Resource.String.message_important_offline));
                tv_not_now.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.button_OK), context.Resources.GetString(Resource.String.button_OK_offline));
                tv_next.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.button_next), context.Resources.GetString(Resource.String.button_NEXT));
                if (isSystemMaintance)
                {
                    // Hiding Next and its divider leaves OK as the only button.
                    tv_next.Visibility = ViewStates.Gone;
                    view2.Visibility = ViewStates.Gone;
                    var sysMaintanceResponse = notifications.Find(x => x.MessageType == "SysMaintenance").MessageText;
                    var mainatainceMessage = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.scheduled_maintenance_message), context.Resources.GetString(Resource.String.scheduled_maintenance_message_offline));

                    tv_update_message.Text = notificationNumber + ". " + sysMaintanceResponse;
                }
                else
                {
                    tv_update_message.Text = notificationNumber + ". " + notifications[0].MessageText;

                    // With a single message there is nothing to page to, so Next is hidden and OK
                    // switches to the blue style and a different label.
                    if (notifications.Count == 1)
                    {
                        tv_next.Visibility = ViewStates.Gone;
                        tv_not_now.SetBackgroundResource(Resource.Drawable.blue_button);
                        tv_not_now.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.button_ok), context.Resources.GetString(Resource.String.button_CANCEL));
                    }
                }


                tv_not_now.Click += (object a, EventArgs b) =>
                {
                    builder.Dismiss();
                };

                tv_next.Click += (object a, EventArgs b) =>
                {
                    try
                    {
                        // Drops the message just shown, so index 0 is always the one to show next;
                        // this changes the caller's list. For example, with A, B and C the dialog
                        // first shows 1. A. Next removes A and shows 2. B. Next again removes B,
                        // shows 3. C and hides Next, since one message remains.
                        notifications.RemoveAt(0);
                        if (notifications.Count > 0)
                        {
                            tv_update_message.Text = ++notificationNumber + ". " + notifications[0].MessageText;
                            if (notifications.Count == 1)
                            {
                                tv_next.Visibility = ViewStates.Gone;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLoggerDroid.TrackErrorWithException(context, ex);
                    }

                };
                builder.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }
    }
}
