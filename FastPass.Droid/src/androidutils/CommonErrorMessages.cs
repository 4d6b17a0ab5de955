/*
 * Builds and shows custom alert dialogs. The three error variants use the shared DialogBox layout,
 * which has a message and one button, and the intro variant shows a full-screen layout. The plain
 * variant only closes on the button. The two dashboard variants also log an event and switch
 * MainActivity to the dashboard fragment. Each method inflates the layout, optionally applies a
 * gray background, blocks outside-touch closing, sets the text, wires the button, and shows the
 * dialog. Any exception thrown while building is logged rather than rethrown.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using FastPass.Droid.view.activities;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.androidutils
{
    class CommonErrorMessages 
    {
        /// <summary>
        /// This is the public backing field of Instance. Code can assign it directly, and if it is
        /// set to null the next Instance access creates a fresh object.
        /// </summary>
        public static CommonErrorMessages commonErrorMessages;

        /// <summary>
        /// Lazily creates one shared instance on first access, without locking. The class keeps no
        /// state of its own, so any instance behaves the same.
        /// </summary>
        public static CommonErrorMessages Instance
        {
            get
            {
                if (commonErrorMessages == null)
                {
                    commonErrorMessages = new CommonErrorMessages();
                }
                return commonErrorMessages;

            }
        }

        /// <summary>
        /// Shows the message with a single OK-style button that only closes the dialog.
        /// </summary>
        public void ShowErrorAlertDialog(Context context, string message, bool LayoutBackgroundBlack = false)
        {
            try
            {
                LayoutInflater inflater = LayoutInflater.From(context);
                // Inflated with no parent, so the dialog adopts the root view when SetView is
                // called.
                View dialogView = inflater.Inflate(Resource.Layout.DialogBox, null);

                // When true, paints the dialogbox LinearLayout with the BGGray color resource.
                // When false, the layout keeps its own background.
                if (LayoutBackgroundBlack)
                {
                    Color bgColor = context.Resources.GetColor(Resource.Color.BGGray);
                    LinearLayout ll = dialogView.FindViewById<LinearLayout>(Resource.Id.dialogbox);
                    ll.SetBackgroundColor(bgColor);
                }

                // Create() returns the AlertDialog itself, so the variable named builder is the
                // dialog. SetView, Show and Dismiss all act on that dialog.
                var builder = new Android.Support.V7.App.AlertDialog.Builder(context).Create();
                builder.SetView(dialogView);
                // Outside taps are ignored, but cancelable is left at the AlertDialog default, so
                // the back button can still close the dialog.
                builder.SetCanceledOnTouchOutside(false);

                var Heading = dialogView.FindViewById<TextView>(Resource.Id.tv_erroralertmessage);
                Heading.Text = message;
                TextView CancelText = dialogView.FindViewById<TextView>(Resource.Id.btnOK);

                // GetLocalizationString receives both resource strings. If it returns null or
                // empty, the label falls back to the OK resource string.
                var corbtnok = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.btnok), context.Resources.GetString(Resource.String.OK));
                CancelText.Text = string.IsNullOrEmpty(corbtnok) ? context.Resources.GetString(Resource.String.OK) : corbtnok;
                // The dialog is disposed after dismissal, so it cannot be shown again. Each call
                // builds a new one.
                CancelText.Click += (sender, e) =>
                {
                    builder.Dismiss();
                    builder.Dispose();
                };

                if (builder != null)
                    builder.Dismiss();

                builder.Show();
            }
            catch (Exception ex)
            {
                // This catch covers building and showing only. The click handler runs later,
                // outside this try.
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }

        /// <summary>
        /// Same dialog as ShowErrorAlertDialog, but the button label comes from btnGotodashboard,
        /// and pressing it moves MainActivity to the dashboard.
        /// </summary>
        public void ShowErrorAlertDialog_GotoDashBoard(Context context, string message, bool LayoutBackgroundBlack = false)
        {
            try
            {
                LayoutInflater inflater = LayoutInflater.From(context);
                View dialogView = inflater.Inflate(Resource.Layout.DialogBox, null);

                if (LayoutBackgroundBlack)
                {
                    Color bgColor = context.Resources.GetColor(Resource.Color.BGGray);
                    LinearLayout ll = dialogView.FindViewById<LinearLayout>(Resource.Id.dialogbox);
                    ll.SetBackgroundColor(bgColor);
                }

                var builder = new Android.Support.V7.App.AlertDialog.Builder(context).Create();
                builder.SetView(dialogView);
                builder.SetCanceledOnTouchOutside(false);

                var Heading = dialogView.FindViewById<TextView>(Resource.Id.tv_erroralertmessage);
                Heading.Text = message;
                TextView CancelText = dialogView.FindViewById<TextView>(Resource.Id.btnOK);

                var corbtnGotoDashboard = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.btnGotodashboard), context.Resources.GetString(Resource.String.Cor_btnSendTeams));
                // Unlike the OK variants, there is no empty-check here, so an empty lookup result
                // leaves the button label blank.
                CancelText.Text = corbtnGotoDashboard;
                CancelText.Click += (sender, e) =>
                {
                    // The analytics event is logged before the dialog closes and before navigation
                    // starts.
                    AppLoggerDroid.GetEvent(context, "Firm Quote", context.Resources.GetString(Resource.String.lblDashboard));
                    builder.Dismiss();
                    builder.Dispose();
                    // The context must be a MainActivity. Otherwise the cast throws when the
                    // button is pressed, and the method's catch does not handle it, because the
                    // handler runs after the method has returned.
                    var mMainActivity = (MainActivity)context;
                    mMainActivity.LoadFragment(Resource.Id.Nav_Dashboard);
                    // Marks the first bottom-navigation item as checked after loading the
                    // dashboard fragment.
                    mMainActivity.bottom_navigation.Menu.GetItem(0).SetChecked(true);
                };

                if (builder != null)
                    builder.Dismiss();

                builder.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }
        /// <summary>
        /// Combines the OK label and empty fallback of ShowErrorAlertDialog with the dashboard
        /// navigation of ShowErrorAlertDialog_GotoDashBoard. Context has the same MainActivity
        /// requirement.
        /// </summary>
        public void ShowErrorAlertDialog_GotoOK(Context context, string message, bool LayoutBackgroundBlack = false)
        {
            try
            {

                LayoutInflater inflater = LayoutInflater.From(context);
                View dialogView = inflater.Inflate(Resource.Layout.DialogBox, null);

                if (LayoutBackgroundBlack)
                {
                    Color bgColor = context.Resources.GetColor(Resource.Color.BGGray);
                    LinearLayout ll = dialogView.FindViewById<LinearLayout>(Resource.Id.dialogbox);
                    ll.SetBackgroundColor(bgColor);
                }

                var builder = new Android.Support.V7.App.AlertDialog.Builder(context).Create();
                builder.SetView(dialogView);
                builder.SetCanceledOnTouchOutside(false);

                var Heading = dialogView.FindViewById<TextView>(Resource.Id.tv_erroralertmessage);
                Heading.Text = message;
                TextView CancelText = dialogView.FindViewById<TextView>(Resource.Id.btnOK);

                var corbtnok = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.btnok), context.Resources.GetString(Resource.String.OK));
                CancelText.Text = string.IsNullOrEmpty(corbtnok) ? context.Resources.GetString(Resource.String.OK) : corbtnok;
                CancelText.Click += (sender, e) =>
                {
                    AppLoggerDroid.GetEvent(context, "Firm Quote", context.Resources.GetString(Resource.String.lblDashboard));
                    builder.Dismiss();
                    builder.Dispose();
                    // This cast has the same requirement as the dashboard variant: the context
                    // must be a MainActivity when the button is pressed.
                    var mMainActivity = (MainActivity)context;
                    mMainActivity.LoadFragment(Resource.Id.Nav_Dashboard);
                    mMainActivity.bottom_navigation.Menu.GetItem(0).SetChecked(true);
                };

                if (builder != null)
                    builder.Dismiss();

                builder.Show();
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }

        /// <summary>
        /// Shows the IntroSmallScreenAlert layout stretched to full window size. No click handlers
        /// are wired here.
        /// </summary>
        public void ShowAPPIntroDialog(Context context)
        {
            try
            {
                LayoutInflater inflater = LayoutInflater.From(context);
                View dialogView = inflater.Inflate(Resource.Layout.IntroSmallScreenAlert, null);
                var builder = new Android.Support.V7.App.AlertDialog.Builder(context).Create();
                builder.SetView(dialogView);
                WindowManagerLayoutParams wmlp = new WindowManagerLayoutParams();
                // Copies the dialog window's current attributes first, so only width and height
                // change when they are assigned back.
                wmlp.CopyFrom(builder.Window.Attributes);

                wmlp.Width = ViewGroup.LayoutParams.MatchParent;
                wmlp.Height = ViewGroup.LayoutParams.MatchParent;

                builder.Window.Attributes = wmlp;
                // Unlike the error dialogs, a tap outside closes this one, and that tap plus the
                // back button are what dismiss it.
                builder.SetCanceledOnTouchOutside(true);

                builder.Show();

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(context, ex);
            }
        }
    }
}
