/*
 * Shows a modal loading dialog with an animated image and a message that escalates with waiting
 * time. A one-second timer reads a stopwatch, picks the message for the elapsed time, and posts it
 * to the UI thread. ShowProgress replaces whatever dialog this instance already shows, and
 * DismissProgres stops the timer and closes the dialog. The timer and stopwatch are static and
 * shared by every instance, so showing progress from a second instance ends the first instance's
 * message updates.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.androidutils
{
    public class HPProgressBar
    {
        /// <summary>
        /// Belongs to each instance. It is disposed and recreated on every ShowProgress call.
        /// </summary>
        Android.Support.V7.App.AlertDialog builder;

        /// <summary>
        /// Used only for error logging. The dialog itself is built on the Activity passed to
        /// ShowProgress.
        /// </summary>
        Context cnxt;
        public static System.Threading.Timer timer;
        public static System.Diagnostics.Stopwatch stopwatch;

        public HPProgressBar(Context context)
        {
            this.cnxt = context;
        }
        /// <summary>
        /// When strMessage is empty, the localized loading text is shown for the first 15 seconds.
        /// When IsDashboard is true, the back button can cancel the dialog.
        /// </summary>
        public void ShowProgress(Activity context, string strMessage = "", bool IsDashboard = false)
        {
            try
            {
                // Dismisses the old dialog only while its Java peer is alive (Handle not zero) and
                // it is showing. The object is disposed either way.
                if (builder != null)
                {
                    if (builder.Handle != IntPtr.Zero && builder.IsShowing)
                        builder.Dismiss();
                    builder.Dispose();
                }
                builder = new Android.Support.V7.App.AlertDialog.Builder(context).Create();
                LayoutInflater inflater = LayoutInflater.From(context);
                View dialogView = inflater.Inflate(Resource.Layout.CustomProgressAlert, null);
                TextView tv_message = dialogView.FindViewById<TextView>(Resource.Id.tv_alertlayouttext);

                if (string.IsNullOrEmpty(strMessage))
                {
                    tv_message.Text = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.progressbartitle), context.Resources.GetString(Resource.String.Cor_Loading));
                }
                else
                {
                    tv_message.Text = strMessage;
                }

                ImageView ianimation = dialogView.FindViewById<ImageView>(Resource.Id.piv_titleProgressBar);
                // Requires the image background to be an AnimationDrawable. Otherwise the cast
                // throws, the catch logs the error, and no dialog is shown.
                AnimationDrawable mAnimation = (AnimationDrawable)ianimation.Background;
                mAnimation.Start();

                builder.SetView(dialogView);
                builder.SetCanceledOnTouchOutside(false);
                // Outside touches never cancel the dialog. Only non-dashboard callers also block
                // the back button.
                if (!IsDashboard)
                    builder.SetCancelable(false);

                if (builder.IsShowing)
                    builder.Dismiss();

                // This msg is captured by the timer callback, which overwrites it on every tick,
                // so its value here only sets the first text.
                string msg = "";
                if (string.IsNullOrEmpty(strMessage))
                {
                    msg = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.progressbartitle), context.Resources.GetString(Resource.String.Cor_Loading));
                }
                else
                {
                    msg = strMessage;
                }

                tv_message.Text = msg;
                // The previous timer and stopwatch are stopped before new ones start, so only one
                // timer updates text at a time.
                if (timer != null)
                    timer.Dispose();

                if (stopwatch != null)
                    stopwatch.Stop();

                stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Start();
                // Runs on a thread-pool thread, first at once (due time 0) and then every second.
                // It updates tv_message of the dialog built in this call.
                timer = new System.Threading.Timer((obj) =>
                {
                    // ElapsedMilliseconds is a whole number, so the bands meet without gaps. At
                    // 20,000 ms the message is title1, and at 50,000 ms it is title3. Past 60,000
                    // ms it stays on title4 until the progress is dismissed.
                    if (stopwatch.ElapsedMilliseconds >= 0 && stopwatch.ElapsedMilliseconds <= 15000)
                    {
                        if (string.IsNullOrEmpty(strMessage))
                        {
                            msg = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.progressbartitle), context.Resources.GetString(Resource.String.Cor_Loading));
                        }
                        else
                        {
                            msg = strMessage;
                        }
                    }
                    else if (stopwatch.ElapsedMilliseconds >= 15001 && stopwatch.ElapsedMilliseconds <= 30000)
                    {
                        msg = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.progressbartitle1), context.Resources.GetString(Resource.String.progressbartitle1Eng));
                    }
                    else if (stopwatch.ElapsedMilliseconds >= 30001 && stopwatch.ElapsedMilliseconds <= 45000)
                    {
                        msg = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.progressbartitle2), context.Resources.GetString(Resource.String.progressbartitle2Eng));
                    }
                    else if (stopwatch.ElapsedMilliseconds >= 45001 && stopwatch.ElapsedMilliseconds <= 60000)
                    {
                        msg = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.progressbartitle3), context.Resources.GetString(Resource.String.progressbartitle3Eng));
                    }
                    else
                    {
                        msg = UtilMethods.GetLocalizationString(context.Resources.GetString(Resource.String.progressbartitle4), context.Resources.GetString(Resource.String.progressbartitle4Eng));
                    }

                    // The view is changed only on the UI thread, because this callback does not
                    // run there.
                    context.RunOnUiThread(() =>
                    {
                        tv_message.Text = msg;
                    });
                }, null, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(1));


                builder.Show();
            }
            catch (Exception ex)
            {
                // Logged with the constructor's context. Any partly built dialog is not shown.
                AppLoggerDroid.TrackErrorWithException(cnxt, ex);
            }

        }
        /// <summary>
        /// The static timer and stopwatch are stopped even if another instance started them. The
        /// dialog is dismissed and disposed only while it is showing.
        /// </summary>
        public void DismissProgres()
        {
            if (timer != null)
                timer.Dispose();

            if (stopwatch != null)
                stopwatch.Stop();
            try
            {
                if (builder != null && builder.IsShowing)
                {
                    builder.Dismiss();
                    builder.Dispose();
                }


            }
            catch (Exception ex)
            {
                // Only the dismiss and dispose calls are inside this try. Stopping the timer and
                // stopwatch happens before it.
                AppLoggerDroid.TrackErrorWithException(cnxt, ex);
            }

        }
    }

}
