/*
 * Collects a new PIN of 4 to 6 digits from an on-screen keypad and passes it to
 * ConfirmPinActivity. OnCreate inflates the layout, looks up the views, applies fonts, wires the
 * keypad, fills localized texts, reads the "from" extra and finally wires the create button. Digit
 * presses append to str_pin and mirror it into edit_mpin, while backspace trims the last
 * character. The create button checks the length and either starts confirmation with the PIN and
 * "from" or shows a localized error dialog. Each method catches its own exceptions and logs them
 * through AppLoggerDroid instead of rethrowing.
 */
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Localizations;
using FastPass.Models;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.view.activities
{
    [Activity(Label = "MpinActivity", Theme = "@style/AppTheme.NoActionBar", ScreenOrientation= ScreenOrientation.Portrait)]
    public class CreateMpinActivity : Activity
    {
        Button btn_createPin, btn_keypad1, btn_keypad2, btn_keypad3, btn_keypad4, btn_keypad5, btn_keypad6,
                     btn_keypad7, btn_keypad8, btn_keypad9, btn_keypad0;
        ImageButton btn_backspace;
        /// <summary>
        /// Holds the digits entered so far; every change is also written to edit_mpin, so the two
        /// stay equal.
        /// </summary>
        public string str_pin = "";
        TextView edit_mpin,tv_CreatePin, tv_CreatePin_Validation, tv_message;
        public static string LOGTAG = "MpinActivity";
        /// <summary>
        /// from starts as "login" but OnCreate replaces it with the intent extra, which is null
        /// when the caller did not set it. currentLanguage is read once when the activity object is
        /// built.
        /// </summary>
        string from="login", currentLanguage = DeviceLocale.getLanguage();
        CommonErrorMessages commonErrorMessages;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                try
                {
                    SetContentView(Resource.Layout.creatempin_activity);

                    commonErrorMessages = CommonErrorMessages.Instance;

                    // findIds must run before the next three calls, because they read the view
                    // fields it assigns.
                    findIds();

                    setFonts();

                    onclickListners();

                    setLocalization();

                    // Each helper above swallows its own exceptions, so this line still runs even
                    // if one of them failed.
                    from = Intent.GetStringExtra("from");

                    // Tapping create logs the event and then validates; navigation happens only
                    // inside PinLength_cheking.
                    btn_createPin.Click += delegate
                   {
                       AppLoggerDroid.GetEvent(this, LOGTAG, Resources.GetString(Resource.String.touch_creatempin));
                       PinLength_cheking();
                   };
                }
                catch (Exception e1)
                {
                    AppLoggerDroid.TrackErrorWithException(this, e1);
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        public void ClearText()
        {
            try
            {
                // Empty or whitespace input leaves nothing to remove, so backspace is a no-op,
                // which also keeps Substring from getting a length of -1.
                if (string.IsNullOrWhiteSpace(str_pin))
                    return;
                // Drops the last digit, e.g. "1234" becomes "123", and refreshes the display.
                str_pin = str_pin.Substring(0, str_pin.Length - 1);
                edit_mpin.SetText(str_pin, TextView.BufferType.Editable);
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        private void OnClick(string value)
        {
            try
            {
                // Caps entry at 6 digits. With "123456" already entered, pressing 7 appends
                // nothing and shows the PIN error dialog instead.
                if (str_pin.Length < 6)
                {
                    str_pin = str_pin + value;
                    edit_mpin.SetText(str_pin, TextView.BufferType.Editable);
                }
                else
                {
                    ShowPinAlert();
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        private void ShowPinAlert()
        {
            try
            {
                // Uses the same localized text that setLocalization places in the validation
                // label, so the dialog repeats the on-screen rule.
                string CreateMpinError = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.txt_createMpin_error));
                commonErrorMessages.ShowErrorAlertDialog(this, CreateMpinError, true);
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        private void PinLength_cheking()
        {
            try
            {
                if (!string.IsNullOrEmpty(str_pin))
                {
                    // Accepts 4 to 6 digits, so "123" gets the alert and "1234" proceeds. OnClick
                    // already blocks a seventh digit, so the upper bound mainly guards str_pin
                    // being set from outside, since the field is public.
                    if (str_pin.Length >= 4 && str_pin.Length <= 6)
                    {
                        Intent intent = new Intent(this, typeof(ConfirmPinActivity));
                        // Sends the displayed text rather than str_pin; both are set together, so
                        // they carry the same digits.
                        intent.PutExtra("PIN", edit_mpin.Text);
                        // Forwards the caller's "from" value, possibly null, to the confirmation
                        // screen.
                        intent.PutExtra("from", from);
                        this.StartActivity(intent);

                    }
                    else
                    {
                        ShowPinAlert();
                    }
                }
                else
                {
                    ShowPinAlert();
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }
        private void findIds()
        {
            try
            {
                //keypad
                btn_keypad1 = FindViewById<Button>(Resource.Id.btn_keypad1);
                btn_keypad2 = FindViewById<Button>(Resource.Id.btn_keypad2);
                btn_keypad3 = FindViewById<Button>(Resource.Id.btn_keypad3);
                btn_keypad4 = FindViewById<Button>(Resource.Id.btn_keypad4);
                btn_keypad5 = FindViewById<Button>(Resource.Id.btn_keypad5);
                btn_keypad6 = FindViewById<Button>(Resource.Id.btn_keypad6);
                btn_keypad7 = FindViewById<Button>(Resource.Id.btn_keypad7);
                btn_keypad8 = FindViewById<Button>(Resource.Id.btn_keypad8);
                btn_keypad9 = FindViewById<Button>(Resource.Id.btn_keypad9);
                btn_keypad0 = FindViewById<Button>(Resource.Id.btn_keypad0);
                btn_backspace = FindViewById<ImageButton>(Resource.Id.btn_backspace);
                btn_createPin = FindViewById<Button>(Resource.Id.btn_createPin);
                // edit_mpin is looked up as a TextView and only written through SetText, so it
                // cannot be edited directly by the user.
                edit_mpin = FindViewById<TextView>(Resource.Id.edit_mpin);
                tv_CreatePin = FindViewById<TextView>(Resource.Id.tv_createpin);
                tv_CreatePin_Validation = FindViewById<TextView>(Resource.Id.tv_createpin_validation);
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        public void setFonts()
        {
            try
            {
                string font_typeface = Resources.GetString(Resource.String.font_OpenSansRegular);

                // Only the digit and create buttons get the font; the backspace is an ImageButton
                // with no text.
                Button[] buttonfonts = { btn_keypad1, btn_keypad2, btn_keypad3, btn_keypad4, btn_keypad5, btn_keypad6,
            btn_keypad7, btn_keypad8, btn_keypad9, btn_keypad0,btn_createPin};

                CustomFontMethods.ApplyFonts_Button(font_typeface, buttonfonts);
            }

            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        private void onclickListners()
        {
            try
            {

                // Each handler passes its own digit as a string, so the PIN is built by string
                // concatenation in press order.
                btn_keypad1.Click += delegate
                {
                    OnClick("1");
                };
                btn_keypad2.Click += delegate
                {
                    OnClick("2");
                };
                btn_keypad3.Click += delegate
                {
                    OnClick("3");
                };
                btn_keypad4.Click += delegate
                {
                    OnClick("4");
                };
                btn_keypad5.Click += delegate
                {
                    OnClick("5");
                };
                btn_keypad6.Click += delegate
                {
                    OnClick("6");
                };
                btn_keypad7.Click += delegate
                {
                    OnClick("7");
                };
                btn_keypad8.Click += delegate
                {
                    OnClick("8");
                };
                btn_keypad9.Click += delegate
                {
                    OnClick("9");
                };
                btn_keypad0.Click += delegate
                {
                    OnClick("0");
                };
                // Backspace removes one character per tap through ClearText.
                btn_backspace.Click += (s, e) =>
                {
                    ClearText();
                };
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

        private void setLocalization()
        {
            try
            {
                // Loads the stored configuration and registers its localization list before any
                // lookup below; if this throws, the labels keep the text from the layout.
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                LocalizationData.SetLocalizationFromConfig(configSettingsResponse.ConfigurationDataset.LocalizationConfiglist); 
                // Resource strings act as keys that LocalizationData maps to text in
                // currentLanguage.
                tv_CreatePin.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.txt_createMpin_title));
                tv_CreatePin_Validation.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.txt_createMpin_error));
                btn_createPin.Text = LocalizationData.GetLocalizedValue(currentLanguage, Resources.GetString(Resource.String.txt_createMpin_btn));
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(this, e);
            }
        }

    }
}
