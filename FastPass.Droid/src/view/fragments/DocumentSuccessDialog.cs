/*
 * Shows a non-cancelable, transparent-background dialog with a localized subtitle and a tappable
 * label; tapping the label hides the dialog, retitles the hosting MainActivity and starts
 * MainActivity again. Localization tables are loaded from the config settings stored on the
 * device, both when the dialog is built and again on every Show, so the texts follow the config
 * current at display time.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.activities;
using FastPass.Droid.view.customviews;
using FastPass.Localizations;
using FastPass.Models;
using FragmentManager = Android.Support.V4.App.FragmentManager;

namespace FastPass.Droid.view.fragments
{
    public class FileInfo
    {
        public string fileName { get; set; }
        public long fileSize { get; set; }
    }

    public class DocumentSuccessDialog : Dialog
    {
        Context ctx;
        FragmentManager fml;
        /// <summary>
        /// Starts as "en" and is replaced by the profile's preferred language code in the
        /// constructor and again in Show.
        /// </summary>
        string currentLanguage = "en";


        public DocumentSuccessDialog(Context context, FragmentManager fm) : base(context)
        {
            this.ctx = context;
            this.fml = fm;
            ConfigSettingsResponse responseData = UtilMethods.GetConfigSettingsFromDevice();
            LocalizationData.SetLocalizationFromConfig(responseData.ConfigurationDataset.LocalizationConfiglist);
            currentLanguage = responseData.ConfigurationDataset.UserProfile.UserCntctPrfrdLangCd;
        }

        public override void Show()
        {
            base.Show();
            SetCancelable(false);
            Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            // The content view is set after base.Show, and the view lookups below must follow it,
            // because FindViewById only finds views of the inflated layout.
            SetContentView(Resource.Layout.dialogdocsuccess);

            TextView tv_label = (TextView)FindViewById(Resource.Id.tv_label);
            TextView tv_subtitle = (TextView)FindViewById(Resource.Id.tv_subtitle);
            CustomFontMethods.ApplyFonts_TextView("Semibold", new TextView[] { tv_subtitle });
            CustomFontMethods.ApplyFonts_TextView("Regular", new TextView[] { tv_label });

            tv_label.Click += Tv_gotoDashBoard_Click;

            // Reloads the config so the strings below use localization data that may have changed
            // since construction.
            ConfigSettingsResponse responseData = UtilMethods.GetConfigSettingsFromDevice();
            LocalizationData.SetLocalizationFromConfig(responseData.ConfigurationDataset.LocalizationConfiglist);
            currentLanguage = responseData.ConfigurationDataset.UserProfile.UserCntctPrfrdLangCd;

            // Each text is looked up by a key resource plus a category resource, generic for the
            // label and messages for the subtitle.
            tv_label.Text = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.DismissLBL), ctx.Resources.GetString(Resource.String.LocalizationGeneric));
            tv_subtitle.Text = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.CongratsLBL), ctx.Resources.GetString(Resource.String.LocalizationMessages));
        }

        void Tv_gotoDashBoard_Click(object sender, EventArgs e)
        {
            Hide();

            // The cast throws InvalidCastException if the dialog was built with any context other
            // than a MainActivity.
            MainActivity activity = (MainActivity)ctx;

            activity.tv_label.Text = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.my_documentsTitle), ctx.Resources.GetString(Resource.String.LocalizationGeneric));
            var intent = new Intent(ctx, typeof(MainActivity));
            // The extra pair "from" = "login" travels with the new MainActivity intent.
            intent.PutExtra("from", "login");
            ctx.StartActivity(intent);
        }
    }
}
