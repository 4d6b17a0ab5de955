/*
 * Provides the shared logic behind Android settings screens where lease types, lease terms,
 * payment frequencies and programs are picked from rows of buttons, plus a commission seek bar. A
 * button's selected state is kept only in its background colour: green means selected, and black
 * or grey means not selected. The toggle methods read the current ColorDrawable back before
 * restyling it, and GetStringList and SaveData turn the green buttons back into label lists for
 * the user preferences. GetId has to run first, because it loads the labels, fonts and colours
 * that these comparisons use. The commission side works out a default uplift from the stored
 * pricing configuration and the user's access level, then writes it to
 * CommonClass.DefaultCommission and shared preferences. It maps a percentage onto the seek bar at
 * two steps per unit. Almost every method logs and swallows its own exceptions, so a failure can
 * leave the UI partly updated.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Content;
using System.Linq;
using Android.App;
using FastPass;
using Newtonsoft.Json.Linq;
using FastPass.Models;
using FastPass.Utilities;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;
using FastPass.Droid.androidutils;
using ALRITRO.Droid.Utility;
using FastPass.Droid.view.customviews;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// Methods read instance fields that only GetId and GetDefaultCommissionValue fill. On a fresh
    /// instance, comparisons therefore run against null labels and default colour values until
    /// those two methods have run.
    /// </summary>
    public class ConfigSettingCommonCode
    {
        /// <summary>
        /// Lease-type labels loaded from string resources by GetId. Selection strings are tested
        /// against them with string.Contains, so one label also matches inside a longer string that
        /// contains it.
        /// </summary>
        string Subscription;
        string FIN;
        string Finance;
        string FMV;
        string MON;
        string QUA;
        string btn12;
        string btn24;
        string btn36;
        string btn48;
        string btn60;

        /// <summary>
        /// Tags that SetDefaultValueCheck compares its Status argument against, to choose between
        /// the quick-quote fields and the firm-quote fields.
        /// </summary>
        string quickquotesettings;
        string firmquotesettings;
        /// <summary>
        /// Availability flag values. CheckprogramType_StdTerm_Visiblity enables a button only when
        /// its flag equals Y, and getProgramType prunes referral programs only when the flag equals
        /// N.
        /// </summary>
        string Y;
        string N;
        string MX;
        
        /// <summary>
        /// Font names passed to CustomFontMethods. Semibold goes with a selected (green) button,
        /// and light with an unselected one.
        /// </summary>
        string fnt_Light;
        string fnt_Semibold;
        /// <summary>
        /// Yes/no values from the pricing config are matched with CaseInsensitiveContains, with the
        /// resource string as the one searched. The user's access-level code is tested against
        /// AccessLevel_Commission in the same direction.
        /// </summary>
        string Commission_Yes;
        string Commission_No;
        string AccessLevel_Commission;
        /// <summary>
        /// Access-level code from the stored user profile. GetDefaultCommissionValue sets it and
        /// uses it to pick which role's uplift rules apply.
        /// </summary>
        string userContactAccessLevelId;
        /// <summary>
        /// Referral program labels that getProgramType removes from a program list when their
        /// availability flag is N.
        /// </summary>
        string SixtyDayReferral;
        string NintyDayReferral;
        string PreviousSelectedType = "";
        /// <summary>
        /// Selection colours. The toggle methods cast a button's background to ColorDrawable and
        /// compare ARGB values against these. A background that is not a plain colour makes that
        /// cast null, so the method ends in its catch without restyling.
        /// </summary>
        Android.Graphics.Color grey;
        Android.Graphics.Color green;
        Android.Graphics.Color darkGray;
        Android.Graphics.Color white;
        Android.Graphics.Color black;

        /// <summary>
        /// Raw ARGB ints from ContextCompat.GetColor, kept next to the Color structs that GetId
        /// builds from them.
        /// </summary>
        int getColorGrey;
        int getColorGreen;
        int getColorDarkGray;
        int getColorWhite;
        int getColorBlack;
        /// <summary>
        /// Preference store assigned by GetDefaultCommissionValue. SetDefaultValue and the
        /// visibility-No branch of GetCommissionFlag write to it, so they depend on that assignment
        /// having happened first.
        /// </summary>
        ISharedPreferences configSettingPrefs;
        /// <summary>
        /// Role labels that are compared against userContactAccessLevelId to pick the general,
        /// admin or quote user rules. They are set in GetDefaultCommissionValue.
        /// </summary>
        string GeneralUser;
        string AdminUser;
        string QuoteUser;
        /// <summary>
        /// Status marker. When GetQQButtonSelection receives a Status equal to this value, it
        /// styles unselected buttons grey instead of black; LeaseTypes passes it in.
        /// </summary>
        string LeaseType;
        string selectNonStandardTerm;
        /// <summary>
        /// Resource texts that only end up inside logged commission events, never in a calculation.
        /// </summary>
        string PartnerDefaultUpliftPercentage;
        string GeneralUserDefaultUpliftPercentage;
        string AdminUserDefaultUpliftPercentage;
        string QuoteUserDefaultUpliftPercentage;
        string CountryLevelUpliftPercentage;
        /// <summary>
        /// Category name used for every commission event this class logs through
        /// AppLoggerDroid.GetEvent.
        /// </summary>
        public static string TAG = "Commission";
        int? DefaultCommission = 0;
        int? PerCommission = 0;
        /// <summary>
        /// Pricing settings read by GetCommissionFlag's fallback branch. GetDefaultCommissionValue
        /// replaces it with the stored configuration's Pricing; until then it is an empty
        /// PricingConfig.
        /// </summary>
        PricingConfig pricing = new PricingConfig();

        /// <summary>
        /// Loads labels, fonts and colours from resources into fields. The selection, comparison
        /// and style methods read these fields, so GetId runs before them on the same instance.
        /// Colours go through ContextCompat.GetColor to get resolved ARGB ints, which are wrapped
        /// as Color structs for SetBackgroundColor and equality checks. If any lookup throws, the
        /// fields after it stay unset and the error is only logged.
        /// </summary>
        public void GetId(Context context)
        {
            try
            {
                Subscription = context.Resources.GetString(Resource.String.Lease_BtnSB);
                FIN = context.Resources.GetString(Resource.String.Lease_BtnFIN);
                FMV = context.Resources.GetString(Resource.String.Lease_BtnFMV);
                Finance = context.Resources.GetString(Resource.String.Lease_BtnOL);
                MON = context.Resources.GetString(Resource.String.Lease_BtnMON);
                QUA = context.Resources.GetString(Resource.String.Lease_Btn_QU);
                btn12 = context.Resources.GetString(Resource.String.Lease_Term_Btn12);
                btn24 = context.Resources.GetString(Resource.String.Lease_Term_Btn24);
                btn36 = context.Resources.GetString(Resource.String.Lease_Term_Btn36);
                btn48 = context.Resources.GetString(Resource.String.Lease_Term_Btn48);
                btn60 = context.Resources.GetString(Resource.String.Lease_Term_Btn60);
                getColorGrey = ContextCompat.GetColor(context, Resource.Color.colorGrey);
                grey = new Android.Graphics.Color(getColorGrey);
                getColorGreen = ContextCompat.GetColor(context, Resource.Color.btn_green_press);
                green = new Android.Graphics.Color(getColorGreen);
                getColorDarkGray = ContextCompat.GetColor(context, Resource.Color.color_darkgrey);
                darkGray = new Android.Graphics.Color(getColorDarkGray);
                getColorWhite = ContextCompat.GetColor(context, Resource.Color.colorWhite);
                white = new Android.Graphics.Color(getColorWhite);
                getColorBlack = ContextCompat.GetColor(context, Resource.Color.color_black);
                black = new Android.Graphics.Color(getColorBlack);
                quickquotesettings = context.Resources.GetString(Resource.String.tag_quickquote);
                firmquotesettings = context.Resources.GetString(Resource.String.tag_firmquote);
                Y = context.Resources.GetString(Resource.String.Lease_Btn_Y);
                N = context.Resources.GetString(Resource.String.Lease_Btn_N);
                MX = context.Resources.GetString(Resource.String.Additional_Equipment_Max);
                fnt_Light = context.Resources.GetString(Resource.String.fnt_Gotham_Light);
                fnt_Semibold = context.Resources.GetString(Resource.String.fnt_Gotham_Semibold);
                Commission_Yes = context.Resources.GetString(Resource.String.Commission_Yes);
                Commission_No = context.Resources.GetString(Resource.String.Commission_No);
                AccessLevel_Commission = context.Resources.GetString(Resource.String.AccessLevel_Commission);
                PartnerDefaultUpliftPercentage = context.Resources.GetString(Resource.String.PartnerDefaultUpliftPercentage);
                GeneralUserDefaultUpliftPercentage = context.Resources.GetString(Resource.String.GeneralUserDefaultUpliftPercentage);
                AdminUserDefaultUpliftPercentage = context.Resources.GetString(Resource.String.AdminUserDefaultUpliftPercentage);
                QuoteUserDefaultUpliftPercentage = context.Resources.GetString(Resource.String.QuoteUserDefaultUpliftPercentage);
                CountryLevelUpliftPercentage = context.Resources.GetString(Resource.String.CountryLevelUpliftPercentage);
                // LeaseType is the marker that makes GetQQButtonSelection style unselected
                // lease-type buttons grey.
                LeaseType = context.Resources.GetString(Resource.String.Lease_Term_Val);
                selectNonStandardTerm = context.Resources.GetString(Resource.String.Lease_NonStandardTerm_3);
                SixtyDayReferral = context.Resources.GetString(Resource.String.Lease_Frequency_8);
                NintyDayReferral = context.Resources.GetString(Resource.String.Lease_Frequency_9);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }
       
        /// <summary>
        /// Styles the three lease-type buttons from a saved lease-type string and, when
        /// pricingConfig is given, sets the commission ceiling. The checks use substring Contains
        /// and run in priority order: Subscription alone wins, then FMV and Finance together, then
        /// FMV and Finance each on their own. seekBar and seekMaxValue are only forwarded to
        /// SetCommissionMaxValue.
        /// </summary>
        public void OldLeaseTypes(string LeaseTypes, Button btn_subscription, Button btn_fmw, Button btn_finance, TextView seekMaxValue, SeekBar seekBar,PricingConfig pricingConfig=null)
        {
            try
            {
                // A saved string containing the Subscription label selects only Subscription, even
                // if the FMV or Finance labels appear in it too.
                if (LeaseTypes.Contains(Subscription))
                {
                    setColorGreen(btn_subscription, green);
                    setColorGreen(btn_fmw, grey);
                    setColorGreen(btn_finance, grey);
                    if (pricingConfig != null)
                    {
                        SetCommissionMaxValue(pricingConfig, Subscription, seekBar, seekMaxValue);
                    }
                    
                }
                else if (LeaseTypes.Contains(Finance) && LeaseTypes.Contains(FMV))
                {
                    // Styled inline rather than through setColorGreen, giving the same look as
                    // setColorGreen's grey and green branches.
                    btn_subscription.SetBackgroundColor(grey);
                    btn_subscription.SetTextColor(darkGray);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, btn_subscription);
                    btn_finance.SetBackgroundColor(green);
                    btn_finance.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btn_finance);

                    btn_fmw.SetBackgroundColor(green);
                    btn_fmw.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btn_fmw);
                    // Builds a combined status holding both labels. SetCommissionMaxValue sees FMV
                    // first and therefore uses the FMV software maximum.
                    string Status = FMV + ", " + Finance;
                    if (pricingConfig != null)
                    {
                        SetCommissionMaxValue(pricingConfig, Status, seekBar, seekMaxValue);
                    }
                }
                else
                {
                    // FMV and Finance are handled independently here. With only FMV saved, FMV
                    // turns green and Subscription and Finance turn grey. With neither saved, FMV
                    // and Finance go grey and Subscription keeps its current style.
                    if (LeaseTypes.Contains(FMV))
                    {
                        setColorGreen(btn_fmw, green);
                        setColorGreen(btn_subscription, grey);
                        if (pricingConfig != null)
                        {
                            SetCommissionMaxValue(pricingConfig, FMV, seekBar, seekMaxValue);
                        }
                    }
                    else
                        setColorGreen(btn_fmw, grey);

                    // Runs after the FMV check, so when only Finance is saved, the Finance ceiling
                    // is the one written.
                    if (LeaseTypes.Contains(Finance))
                    {
                        setColorGreen(btn_finance, green);
                        setColorGreen(btn_subscription, grey);
                        if (pricingConfig != null)
                        {
                            SetCommissionMaxValue(pricingConfig, Finance, seekBar, seekMaxValue);
                        }
                    }
                    else
                        setColorGreen(btn_finance, grey);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Passes the LeaseType marker as Status so unselected lease-type buttons come out grey. A
        /// null input string leaves every button as it was.
        /// </summary>
        public void LeaseTypes(string LeaseTerms, Button[] btnLeaseTerm, string[] strLeaseTerm, string LTHiddenArray = null, LinearLayout LTlinearLayout = null, Android.Views.View[] LTViews = null)
        {
            try
            {
                if (LeaseTerms != null)
                {
                    GetQQButtonSelection(LeaseTerms, btnLeaseTerm, strLeaseTerm, LTHiddenArray, LTlinearLayout, LTViews, false,LeaseType);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Same as LeaseTypes but with a null Status, so unselected term buttons are black (unless
        /// GetId has not run and LeaseType is also null).
        /// </summary>
        public void LeaseTerms(string LeaseTerms, Button[] btnLeaseTerm, string[] strLeaseTerm, string LTHiddenArray = null, LinearLayout LTlinearLayout = null, Android.Views.View[] LTViews = null)
        {
            try
            {
                if (LeaseTerms != null)
                {
                    GetQQButtonSelection(LeaseTerms, btnLeaseTerm, strLeaseTerm, LTHiddenArray, LTlinearLayout, LTViews,false,null);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Runs the shared selection with isFreq set. This lets GetQQButtonSelection turn every
        /// visible frequency green when a hidden list is given and one of the first two buttons is
        /// not visible.
        /// </summary>
        public void Frequencies(string Frequencies, Button[] btnFrequencies, string[] strFrequencies, string freqHiddenArray = null, LinearLayout freqLinearLayout = null)
        {
            try
            {
                if (Frequencies != null)
                {
                   GetQQButtonSelection(Frequencies, btnFrequencies, strFrequencies, freqHiddenArray, freqLinearLayout,null,true);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }

        }

        /// <summary>
        /// Unlike the other wrappers, an empty string is skipped as well as null. No Status is
        /// passed, so unselected programs are styled black.
        /// </summary>
        public void Programs(string Programs, Button[] btnProgram, string[] strProgram, string ProgHiddenArray = null, LinearLayout ProgLinearLayout = null, Android.Views.View[] ProgViewArray = null)
        {
            try
            {
                if (!string.IsNullOrEmpty(Programs))
                {
                    GetQQButtonSelection(Programs, btnProgram, strProgram, ProgHiddenArray, ProgLinearLayout, ProgViewArray,false);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Applies one of three styles, chosen by struct equality with the colour fields. Green
        /// gives a green background with white semibold text. Grey gives a grey background with
        /// dark grey light text. Any other colour, black included, gives a black background with
        /// white light text.
        /// </summary>
        public void setColorGreen(Button btnID, Android.Graphics.Color color)
        {
            try
            {
                if (color == green)
                {
                    btnID.SetBackgroundColor(green);
                    btnID.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btnID);
                }
                else if (color == grey)
                {
                    btnID.SetBackgroundColor(grey);
                    btnID.SetTextColor(darkGray);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, btnID);
                }
                else
                {
                    btnID.SetBackgroundColor(black);
                    btnID.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, btnID);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Toggles a button in a pair between green and black. A green button turns black, except
        /// when a partner is given and that partner is already black; then the button is restyled
        /// green, so the pair never ends up both black. A button that is not green always turns
        /// green.
        /// </summary>
        public void getColorSelction(Button btnCurrentID,Button btnOtherID=null)
        {
            try
            {
                var buttonColor = btnCurrentID.Background;
                // The as-cast gives null for a background that is not a ColorDrawable. The
                // comparison below then throws into the catch, and nothing is restyled.
                var buttonColorValue = buttonColor as ColorDrawable;
                var green_color = green.ToArgb();
                if (buttonColorValue.Color.ToArgb() == green_color)
                {
                    if (btnOtherID != null)
                    {
                        Drawable OthbuttonColor = btnOtherID.Background;
                        var OthbuttonColorValue = OthbuttonColor as ColorDrawable;
                        var OtherBlack_color = black.ToArgb();
                        if (OthbuttonColorValue.Color.ToArgb() == OtherBlack_color)
                        {
                            btnCurrentID.SetBackgroundColor(green);
                            btnCurrentID.SetTextColor(white);
                            CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btnCurrentID);
                        }
                        else
                        {
                            btnCurrentID.SetBackgroundColor(black);
                            btnCurrentID.SetTextColor(white);
                            CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, btnCurrentID);
                        }
                    }
                    else
                    {
                        btnCurrentID.SetBackgroundColor(black);
                        btnCurrentID.SetTextColor(white);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, btnCurrentID);
                    }
                }
                else
                {
                    btnCurrentID.SetBackgroundColor(green);
                    btnCurrentID.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btnCurrentID);
                }
            
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
    }

        /// <summary>
        /// Toggles the tapped lease-type button. A green button stays green when the other two are
        /// both grey, so the last selected type cannot be cleared; otherwise it turns grey. A
        /// button that is not green turns green, and Status decides what it clears. Both optional
        /// buttons are read before any branch, so passing null for either ends in the catch with no
        /// change.
        /// </summary>
        public void GetLeaseTypeSelection(Button btnCurrentID, Button btnSecondID=null, Button btnThirdID=null, string Status="")
        {
            try
            {
                var buttonColor = btnCurrentID.Background;
                var buttonColorValue = buttonColor as ColorDrawable;
                var green_color = green.ToArgb();

                var secButtonColor = btnSecondID.Background;
                var secbuttonColorValue = secButtonColor as ColorDrawable;
                var grey_color = grey.ToArgb();

                var thirdBtnColor = btnThirdID.Background;
                var thirdBtnColorValue = thirdBtnColor as ColorDrawable;

                if (buttonColorValue.Color.ToArgb() == green_color)
                {
                    if (secbuttonColorValue.Color.ToArgb() == grey_color && thirdBtnColorValue.Color.ToArgb() == grey_color)
                    {
                        btnCurrentID.SetBackgroundColor(green);
                        btnCurrentID.SetTextColor(white);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btnCurrentID);
                    }
                    else
                    {
                        btnCurrentID.SetBackgroundColor(grey);
                        btnCurrentID.SetTextColor(darkGray);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, btnCurrentID);
                    }
                }
                else
                {
                    btnCurrentID.SetBackgroundColor(green);
                    btnCurrentID.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btnCurrentID);
                    // Status is compared with ==, so it has to equal a label exactly, unlike the
                    // substring checks elsewhere. FMV, Finance or Subscription clears the second
                    // button, Subscription also clears the third, and any other Status selects
                    // without clearing.
                    if(Status ==FMV|| Status == Finance || Status == Subscription)
                    {
                        btnSecondID.SetBackgroundColor(grey);
                        btnSecondID.SetTextColor(darkGray);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, btnSecondID);
                    }
                    if(Status==Subscription)
                    {
                        btnThirdID.SetBackgroundColor(grey);
                        btnThirdID.SetTextColor(darkGray);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, btnThirdID);
                    }
                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }

        //Common code for Lease Type, Lease Terms and Frequency
        public float WeightDifference(string inputHiddenArray, LinearLayout linearLayout)
        {
            // Splits the layout's WeightSum evenly over the comma-separated entries of the
            // hidden-array string. For example, WeightSum 4 with "12,24" gives 2 per button. A
            // null or empty string returns 0, which ShowButtonWithColor takes as leave the layout
            // params alone.
            float weight_diff = 0;
            try
            {
                if (!string.IsNullOrEmpty(inputHiddenArray))
                {
                    // Split keeps empty entries, so "12,24," counts as three entries, and with
                    // WeightSum 4 each weight becomes about 1.33.
                    List<string> items = inputHiddenArray.Split(',').ToList();
                    var totalWeight = linearLayout.WeightSum;
                    weight_diff = totalWeight / items.Count;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            return weight_diff;
        }

        /// <summary>
        /// Core of the lease-type, term, frequency and program pickers; button i is paired with
        /// label strTypeArray[i]. With a hidden-array string, buttons whose label is not found in
        /// it are hidden; the rest are shown green if their label is in QQInputArray, or in the
        /// unselected colour otherwise. strTypeArray needs an entry for every button, since its
        /// null default throws on the first index and is only logged.
        /// </summary>
        public void GetQQButtonSelection(string QQInputArray, Button[] buttonsArray, string[] strTypeArray = null, string inputHiddenArray = null, LinearLayout linearLayout = null, Android.Views.View[] viewArray = null,bool isFreq = false,string Status=null)
        {
            try
            {
                float weight_diff = 0;
                if (linearLayout != null)
                    weight_diff = WeightDifference(inputHiddenArray, linearLayout);
                Android.Graphics.Color LColor;
                // A Status equal to the LeaseType marker gives grey unselected buttons, and
                // anything else gives black. A null Status also matches while LeaseType is still
                // null before GetId.
                if (Status == LeaseType)
                    LColor = grey;
                else
                    LColor = black;

                for (int i = 0; i < buttonsArray.Length; i++)
                {
                    Button buttonID = buttonsArray[i];
                    string inputString = strTypeArray[i];
                    if (!string.IsNullOrEmpty(inputHiddenArray))
                    {
                        // string.Contains is a substring test, so a label such as "12" also counts
                        // as present when the string holds "120".
                        if (inputHiddenArray.Contains(inputString))
                        {
                            ShowVisibleButton(inputString, buttonID, weight_diff, QQInputArray, LColor);
                        }
                        else
                        {
                            // The index is passed along so HidedButton can hide the view paired
                            // with this button as well.
                            HidedButton(buttonID, LColor, i, inputHiddenArray, viewArray);
                        }

                    }
                    else
                    {

                        ShowVisibleButton(inputString, buttonID, weight_diff, QQInputArray, LColor);
                    }
                }

                // Because of short-circuiting, the first two buttons are only inspected for
                // frequencies, so other callers may pass fewer than two buttons.
                // FrequencySelection runs only for frequencies, only with a hidden list, and only
                // when button 0 or button 1 is not visible.
                if (!isFreq || buttonsArray[0].Visibility != Android.Views.ViewStates.Visible || buttonsArray[1].Visibility != Android.Views.ViewStates.Visible)
                {
                    if(isFreq && !string.IsNullOrEmpty(inputHiddenArray))
                        FrequencySelection(buttonsArray);

                }
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            }

        /// <summary>
        /// Picks green when the label appears in the selection string, otherwise the caller's
        /// unselected colour, and passes the row weight through unchanged. The check is again a
        /// substring test.
        /// </summary>
        public void ShowVisibleButton(string inputString,Button button,float weight_diff,string QQInputArray,Android.Graphics.Color inputColor)
        {
            try
            {
                if (QQInputArray.Contains(inputString))
                {
                    ShowButtonWithColor(button, green, weight_diff);
                }
                else
                {
                    ShowButtonWithColor(button, inputColor, weight_diff);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Hides a button and resets it to the unselected colour, so a hidden button is never read
        /// as selected by GetStringList or FrequencySelection.
        /// </summary>
        public void HidedButton(Button button, Android.Graphics.Color inputColor,int i = 0, string inputHiddenArray = null, Android.Views.View[] viewArray = null)
        {
            
            try
            {
                // The view array is indexed one behind the buttons: button i pairs with view i -
                // 1, and button 0 has no paired view. With an array shorter than buttons - 1, the
                // lookup throws before the button itself is hidden.
                if (viewArray != null && i>0)
                {
                    Android.Views.View view = viewArray[i - 1];
                    view.Visibility = Android.Views.ViewStates.Gone;
                }
                    
                button.Visibility = Android.Views.ViewStates.Gone;
                setColorGreen(button, inputColor);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            }

        /// <summary>
        /// A non-zero weight replaces the button's layout params with MATCH_PARENT in both
        /// directions plus that weight, and zero keeps the existing params. The style always comes
        /// from setColorGreen. Visibility is not touched, so a button made Gone earlier stays Gone.
        /// </summary>
        public void ShowButtonWithColor(Button button, Android.Graphics.Color color, float weight_diff)
        {
            try
            {
                if (weight_diff != 0)
                {
                    var layoutParams = Convert.ToInt32(LinearLayout.LayoutParams.MatchParent);
                    LinearLayout.LayoutParams lparams = new LinearLayout.LayoutParams(layoutParams, layoutParams);
                    lparams.Weight = weight_diff;
                    button.LayoutParameters = lparams;
                }
                setColorGreen(button, color);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Turns every visible button that is not already green to green and leaves hidden ones
        /// alone. After hiding some frequencies, all the remaining ones therefore start out
        /// selected.
        /// </summary>
        public void FrequencySelection(Button[] buttonsArray)
        {
            try
            {
                for (int i = 0; i < buttonsArray.Length; i++)
                {
                    if (buttonsArray[i].Visibility == Android.Views.ViewStates.Visible)
                    {
                        Drawable btnColor = buttonsArray[i].Background;
                        var btnColorValue = btnColor as ColorDrawable;
                        var colorG = green.ToArgb();
                        if (btnColorValue.Color.ToArgb() != colorG)
                            setColorGreen(buttonsArray[i], green);
                    }
                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            }

        /// <summary>
        /// Simpler selection with no hiding and no weights: labels found in QQInputArray go green,
        /// and the rest go black. The font calls after setColorGreen apply the same font that
        /// setColorGreen has just set.
        /// </summary>
        public void GetQQButtonSelectionOld(Button[] buttonsArray, string QQInputArray, string[] strTypeArray = null)
        {
            try
            {
                for (int i = 0; i < buttonsArray.Length; i++)
                {
                    Button buttonID = buttonsArray[i];
                    string inputString = strTypeArray[i];
                    if (QQInputArray.Contains(inputString))
                    {//green
                        setColorGreen(buttonID, green);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, buttonID);
                    }
                    else
                    {//black
                        setColorGreen(buttonID, black);//black
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, buttonID);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }


        /// <summary>
        /// Single-choice toggle over four program buttons. Only a black tapped button changes: it
        /// turns green, and each of the other three that is not grey becomes black, so grey buttons
        /// keep their look. Tapping a green or grey button changes nothing.
        /// </summary>
        public void GetProgramListSelection(Button Currentbuttons,Button SecondButton,Button thirdButton,Button FourthButton)
        {
            try
            {
                var buttonColor = Currentbuttons.Background;
                var CurrentbuttonColorValue = buttonColor as ColorDrawable;

                var secButtonColor = SecondButton.Background;
                var secbuttonColorValue = secButtonColor as ColorDrawable;

                var thirdBtnColor = thirdButton.Background;
                var thirdBtnColorValue = thirdBtnColor as ColorDrawable;

                var FourthBtnColor = FourthButton.Background;
                var FourthBtnColorValue = FourthBtnColor as ColorDrawable;

                var black_color = black.ToArgb();

                if (CurrentbuttonColorValue.Color.ToArgb() == black_color)
                {
                    Currentbuttons.SetBackgroundColor(green);
                    Currentbuttons.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, Currentbuttons);
                    if (secbuttonColorValue.Color.ToArgb() != this.grey.ToArgb())
                    {
                        SecondButton.SetBackgroundColor(black);
                        SecondButton.SetTextColor(white);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, SecondButton);
                    }
                    if (thirdBtnColorValue.Color.ToArgb() != this.grey.ToArgb())
                    {
                        thirdButton.SetBackgroundColor(black);
                        thirdButton.SetTextColor(white);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, thirdButton);
                    }

                    if (FourthBtnColorValue.Color.ToArgb() != this.grey.ToArgb())
                    {
                        FourthButton.SetBackgroundColor(black);
                        FourthButton.SetTextColor(white);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, FourthButton);
                    }
                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Appends, in array order, the label of each button whose background is green and whose
        /// label is non-empty, and returns the same list it was given, modified in place. For
        /// example, buttons green, black, green labelled A, B, C add A and C. An exception partway
        /// through leaves the labels added so far.
        /// </summary>
        public List<string> GetStringList(Button[] buttonsArray, List<string> stringArray, string[] strTypeArray = null)
        {
            try
            {
                for (int i = 0; i < buttonsArray.Length; i++)
                {
                    Button buttonID = buttonsArray[i];
                    var buttonColor = buttonID.Background;
                    var buttonColorValue = buttonColor as ColorDrawable;
                    var green_color = green.ToArgb();
                    if (buttonColorValue.Color.ToArgb() == green_color && !string.IsNullOrEmpty(strTypeArray[i]))
                    {
                        stringArray.Add(strTypeArray[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            return stringArray;
        }

        /// <summary>
        /// Reads the current selection of each picker into a fresh ResultReturnLists. Programs are
        /// read only when both the program buttons and their labels are given; otherwise FQPrograms
        /// keeps its initial value.
        /// </summary>
        public ResultReturnLists SaveData(Button[] btnLeaseType, string[] strLeaseType, Button[] btnLeaseTerm, string[] strLeaseTerm, Button[] btnFrequencies, string[] strFrequencies, Button[] btnProgram = null, string[] strProgram = null)
        {
            ResultReturnLists result = new ResultReturnLists();
            try
            {
                result.LeaseTypes = GetStringList(btnLeaseType, result.LeaseTypes, strLeaseType);
                result.LeaseTerms = GetStringList(btnLeaseTerm, result.LeaseTerms, strLeaseTerm);
                result.Frequencies = GetStringList(btnFrequencies, result.Frequencies, strFrequencies);
                if (btnProgram != null && strProgram != null)
                    result.FQPrograms = GetStringList(btnProgram, result.FQPrograms, strProgram);


            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            return result;
        }
        /// <summary>
        /// Converts a percentage string into seek-bar steps of one half each. Empty input, or a
        /// parse failure that is logged, returns 0.
        /// </summary>
        public int GetSeekBarValue(string commisionProgressValue)
        {
            int value = 0;
            try
            {
                if (!string.IsNullOrEmpty(commisionProgressValue))
                {
                    // The comma is turned into a dot and the value parsed with the invariant
                    // culture, so "2,5" and "2.5" both give 2.5, doubled to 5. Convert.ToInt32
                    // rounds ties to even, so "1.25" becomes 2.5 and then 2.
                    double commisionIntValue = double.Parse(commisionProgressValue.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture) * 2;
                    value = Convert.ToInt32(commisionIntValue);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            return value;
        }

        /// <summary>
        /// Serialises the whole settings response to JSON and stores it under the given key, where
        /// GettSharedPreferanceConfigData reads it back with the same key. A null response writes
        /// nothing and leaves any older value in place.
        /// </summary>
        public void SetSharedPreferanceConfigData(ConfigSettingsResponse configSettingsResponce, ISharedPreferences configSettingPrefs, string strGetString)
        {
            try
            {
                if (configSettingsResponce != null)
                {
                    string Jsondata = Newtonsoft.Json.JsonConvert.SerializeObject(configSettingsResponce);

                    if (Jsondata != null)
                    {
                        var editor = configSettingPrefs.Edit();
                        editor.PutString(strGetString, Jsondata);
                        editor.Apply();
                        editor.Commit();
                    }
                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Sets the quick-quote fields on the UserPreferences taken from the response as
        /// comma-joined strings with no spaces; for example, "12" and "24" become "12,24". It then
        /// returns that object. A missing dataset or missing preferences lands in the catch, and
        /// null is returned.
        /// </summary>
        public UserPreferences GetQQUserPreferences(ResultReturnLists resultReturnLists, ConfigSettingsResponse configSettingsResponce)
        {
            try
            {
                UserPreferences UserPreferences = configSettingsResponce.ConfigurationDataset.UserPreferences;
                UserPreferences.QQLeaseTypes = string.Join(",", resultReturnLists.LeaseTypes);
                UserPreferences.QQLeaseTerms = string.Join(",", resultReturnLists.LeaseTerms);
                UserPreferences.QQFrequencies = string.Join(",", resultReturnLists.Frequencies);
                return UserPreferences;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            return null;
        }

        /// <summary>
        /// Same as GetQQUserPreferences but for the firm-quote fields. Programs are not written by
        /// this method.
        /// </summary>
        public UserPreferences GetFQUserPreferences(ResultReturnLists resultReturnLists, ConfigSettingsResponse configSettingsResponce)
        {
            try
            {
                UserPreferences UserPreferences = configSettingsResponce.ConfigurationDataset.UserPreferences;
                UserPreferences.FQLeaseTypes = string.Join(",", resultReturnLists.LeaseTypes);
                UserPreferences.FQLeaseTerms = string.Join(",", resultReturnLists.LeaseTerms);
                UserPreferences.FQFrequencies = string.Join(",", resultReturnLists.Frequencies);
                return UserPreferences;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }

            return null;
        }

        /// <summary>
        /// Reads back the JSON stored by SetSharedPreferanceConfigData. A missing key, or a parse
        /// failure that is logged, gives a fresh empty ConfigSettingsResponse rather than null, so
        /// callers test its inner fields to know whether anything was stored.
        /// </summary>
        public ConfigSettingsResponse GettSharedPreferanceConfigData(ISharedPreferences configSettingPrefs, string getString)
        {
            ConfigSettingsResponse configSettingsResponce = new ConfigSettingsResponse();
            try
            {
                string GetJson = configSettingPrefs.GetString(getString, null);
                if (GetJson != null)
                {
                    JObject details = JObject.Parse(GetJson);
                    configSettingsResponce = details.ToObject<ConfigSettingsResponse>();
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }

            return configSettingsResponce;
        }

        /// <summary>
        /// Marks one button selected with the same green style that setColorGreen's green branch
        /// applies, without touching any other button.
        /// </summary>
        public void SetDefaultLeaseTypeSelection(Button btnLeaseType)
        {
            try
            {
                btnLeaseType.SetBackgroundColor(green);
                btnLeaseType.SetTextColor(white);
                CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btnLeaseType);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
    }

        public void SetDefaultFrequencySelection(Button btnFrequency)
        {
            try
            {
                btnFrequency.SetBackgroundColor(green);
                btnFrequency.SetTextColor(white);
                CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btnFrequency);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }

        }

        /// <summary>
        /// Marks both the default lease-type button and the default frequency button selected in
        /// one call. SetDefaultValueCheck uses it when no preferences exist at all.
        /// </summary>
        public void SetDefaultSelection(Button btnLeaseType, Button btnFrequency)
        {
            try
            {
                btnLeaseType.SetBackgroundColor(green);
                btnLeaseType.SetTextColor(white);
                CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btnLeaseType);

                btnFrequency.SetBackgroundColor(green);
                btnFrequency.SetTextColor(white);
                CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btnFrequency);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Falls back to default selections when nothing is stored. With no dataset or no
        /// preferences, both buttons go green. Otherwise Status picks the QQ or FQ fields, and each
        /// button goes green only when its preference string is empty. A Status matching neither
        /// tag changes nothing, and no button is ever cleared here.
        /// </summary>
        public void SetDefaultValueCheck(ConfigSettingsResponse configSettingsResponce, Button btn_fmw, Button btn_monthly, String Status)
        {
            try
            {
                if (configSettingsResponce == null || configSettingsResponce.ConfigurationDataset == null
                        || configSettingsResponce.ConfigurationDataset.UserPreferences == null)
                {
                    SetDefaultSelection(btn_fmw, btn_monthly);
                }
                else
                {
                    UserPreferences userPreferences = configSettingsResponce.ConfigurationDataset.UserPreferences;
                    if (userPreferences != null)
                    {
                        if (Status == quickquotesettings)
                        {
                            if (string.IsNullOrEmpty(userPreferences.QQFrequencies))
                                SetDefaultFrequencySelection(btn_monthly);
                            if (string.IsNullOrEmpty(userPreferences.QQLeaseTypes))
                                SetDefaultLeaseTypeSelection(btn_fmw);
                        }
                        else if (Status == firmquotesettings)
                        {
                            if (string.IsNullOrEmpty(userPreferences.FQFrequencies))
                                SetDefaultFrequencySelection(btn_monthly);
                            if (string.IsNullOrEmpty(userPreferences.FQLeaseTypes))
                                SetDefaultLeaseTypeSelection(btn_fmw);
                        }
                    }
                    else
                    {
                        SetDefaultSelection(btn_fmw, btn_monthly);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Loads a saved commission into the text view and seek bar, and returns the updated config
        /// flag. With the flag set, a non-empty FAM_ResetCommission is used before the config
        /// preference; without the flag, the regular commission preference is read. A null or empty
        /// key skips the read, leaving the text and bar as they were.
        /// </summary>
        public bool GetCommissionValue(bool isCommissionFromConfig, string GetConfigCommission, ISharedPreferences ConfigCommission, string GetCommission, ISharedPreferences Commission, TextView tv_commision, SeekBar seekBar,string FAM_ResetCommission=null)
        {
            try
            {
                string getSharedPreferenceData = null;
                if (isCommissionFromConfig)
                {
                    if(!string.IsNullOrEmpty(FAM_ResetCommission))
                    {
                        getSharedPreferenceData = FAM_ResetCommission;
                    }
                    else if (!string.IsNullOrEmpty(GetConfigCommission))
                    {
                        getSharedPreferenceData = ConfigCommission.GetString(GetConfigCommission, null);
                    }
                    // Cleared even when no value was found, so a caller that stores the result
                    // switches to the regular commission preference on the next call.
                    isCommissionFromConfig = false;
                }
                else
                {
                    if (!string.IsNullOrEmpty(GetCommission))
                    {
                        getSharedPreferenceData = Commission.GetString(GetCommission, null);
                    }
                }
                //get saved commission
                if (!string.IsNullOrEmpty(getSharedPreferenceData))
                {
                    tv_commision.Text = getSharedPreferenceData;
                    // IncrementProgressBy adds to the current progress rather than setting it, so
                    // the position matches the text only when the bar starts at 0. For example,
                    // "2.5" moves the bar 5 steps, and 5 is also kept in
                    // CommonClass.FQSeekbarValueToSet.
                    if (Convert.ToDecimal(getSharedPreferenceData) > 0)
                    {
                        int progressIncrementValue = GetSeekBarValue(getSharedPreferenceData);
                        seekBar.IncrementProgressBy(progressIncrementValue);
                        CommonClass.FQSeekbarValueToSet = progressIncrementValue;
                    }
                    else
                    {
                        // A value of zero or less moves the bar only on a FAM reset, by whatever
                        // GetSeekBarValue returns. The stored step value is set to 0 in either
                        // case.
                        if (!string.IsNullOrEmpty(FAM_ResetCommission))
                        {
                            int progressIncrementValue = GetSeekBarValue(getSharedPreferenceData);
                            seekBar.IncrementProgressBy(progressIncrementValue);
                        }
                        CommonClass.FQSeekbarValueToSet = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }

            return isCommissionFromConfig;
        }
        /// <summary>
        /// Enables or disables each button from its flag and, when a program list is given, prunes
        /// referral programs from it. strArray needs an entry for every button, and so does
        /// programArray when a non-empty list is passed. Returns the possibly pruned list, or null
        /// when none was passed.
        /// </summary>
        public List<string> CheckprogramType_StdTerm_Visiblity(Button[] btnArray, string[] strArray, string[] programArray = null, List<string> ProgramList = null)
        {
            try
            {
                for (int i = 0; i < btnArray.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strArray[i]))
                    {
                        if (ProgramList != null && ProgramList.Count > 0)
                            ProgramList = getProgramType(ProgramList, strArray[i], programArray[i]);
                        // Only a flag exactly equal to Y enables the button. A non-empty flag is
                        // forwarded to getProgramType as is, and only an N there removes a
                        // program.
                        btnArray[i].Enabled = (strArray[i] == Y);
                    }
                    else
                    {
                        // An empty flag disables the button and is treated as N, so its referral
                        // program is removed from the list.
                        btnArray[i].Enabled = false;
                        if (ProgramList != null && ProgramList.Count > 0)
                            ProgramList = getProgramType(ProgramList, N, programArray[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);


            }
            return ProgramList;

        }

        /// <summary>
        /// Sets one of three states for the quarterly button. When forced off, it is faded,
        /// disabled and styled black, while monthly is made green so a frequency stays selected.
        /// While CommonClass.IsRepaymentSelected is set, it is faded and disabled but keeps its
        /// colour. Otherwise it is opaque and enabled. The forced-off case takes priority over the
        /// repayment flag.
        /// </summary>
        public void FrequencyVisiblity(bool IsbtnQuarterlyDisable, Button btnQuarterly, Button btn_monthly)
        {
            try
            {
                if (IsbtnQuarterlyDisable)
                {
                    btnQuarterly.Alpha = CommonClass.FadeAlpha;
                    btnQuarterly.Enabled = false;
                    btnQuarterly.SetBackgroundColor(black);
                    btnQuarterly.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, btnQuarterly);

                    btn_monthly.SetBackgroundColor(green);
                    btn_monthly.SetTextColor(white);
                    CustomFontMethods.ApplyFonts_SingleButton(fnt_Semibold, btn_monthly);
                }
                else if (CommonClass.IsRepaymentSelected)
                {
                    btnQuarterly.Alpha = CommonClass.FadeAlpha;
                    btnQuarterly.Enabled = false;
                }
                else
                {
                    btnQuarterly.Alpha = CommonClass.NoAlpha;
                    btnQuarterly.Enabled = true;

                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }

        /// <summary>
        /// Resets the seek bar and its commission label together so they show the same value.
        /// </summary>
        public void ProgressValue(SeekBar seekBar, TextView commission)
        {
            try
            {
                seekBar.Progress = 0;
                commission.Text = "0";
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }

        /// <summary>
        /// Recomputes the commission ceiling from the lease types that are green right now. The
        /// green labels are joined with ", " and passed to SetCommissionMaxValue, which only tests
        /// substrings, so their order does not matter.
        /// </summary>
        public void GetSelectedLeaseType(Button [] btnLeaseType,string [] strLeaseType, PricingConfig pricingConfig,SeekBar seekBar,TextView seekMaxValue)
        {
            try
            {
                ResultReturnLists result = new ResultReturnLists();
                result.LeaseTypes = GetStringList(btnLeaseType, result.LeaseTypes, strLeaseType);
                var Status = string.Join(", ", result.LeaseTypes);
                SetCommissionMaxValue(pricingConfig, Status, seekBar, seekMaxValue);
            }
            catch(Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }

        /// <summary>
        /// Sets CommonClass.MaxQQSoftwarePer from the pricing config using substring tests on
        /// Status; the first match wins. Any status containing FMV uses MaxFMVSoftware, even
        /// alongside Finance; otherwise Finance uses MaxFLSoftware; otherwise Subscription uses
        /// MaxSubSoftware. A status with none of these labels, or a null config, leaves the
        /// previous maximum. A null maximum throws on .Value and is logged.
        /// </summary>
        public void SetCommissionMaxValue(PricingConfig pricingConfig, string Status, SeekBar seekBar, TextView seekMaxValue)
        {
            try
            {
                if (pricingConfig != null)
                {
                    if (Status.Contains(FMV) && Status.Contains(Finance))
                    {
                        CommonClass.MaxQQSoftwarePer = pricingConfig.MaxFMVSoftware.Value;
                    }
                    else if (Status.Contains(FMV))
                    {
                        CommonClass.MaxQQSoftwarePer = pricingConfig.MaxFMVSoftware.Value;
                    }
                    else if (Status.Contains(Finance))
                    {
                        CommonClass.MaxQQSoftwarePer = pricingConfig.MaxFLSoftware.Value;
                    }
                    else if (Status.Contains(Subscription))
                    {
                        CommonClass.MaxQQSoftwarePer = pricingConfig.MaxSubSoftware.Value;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Sets the seek bar range and its min/max labels from a commission value. The bar gets two
        /// steps per unit, so "7.5" gives Max 15 and a maximum label of 7.5, formatted to one
        /// decimal place in the current culture. The minimum label shows the parsed zero.
        /// </summary>
        public void defaultCommission(ISharedPreferences configSettingPrefs, SeekBar seekBar, TextView seekMaxValue, TextView seekMinValue, string FirmQuote_FAMUser = null,
            string OverrideFlag = null, string Per = null)
        {
            string getCommision = string.Empty;
            try
            {
                // The FAMUser resource string is the one searched, so the argument matches when it
                // is any substring of it, ignoring case. Only then do the override flag and Per
                // matter, with an empty Per counting as "0".
                if (!string.IsNullOrEmpty(FirmQuote_FAMUser) && Android.App.Application.Context.Resources.GetString(Resource.String.FAMUser).CaseInsensitiveContains(FirmQuote_FAMUser, StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.IsNullOrEmpty(OverrideFlag) && Commission_Yes.CaseInsensitiveContains(OverrideFlag, StringComparison.OrdinalIgnoreCase))
                    {
                        getCommision = string.IsNullOrEmpty(Per) ? "0" : Per;
                    }
                    else
                    {
                        getCommision = configSettingPrefs.GetString(SellaRen.DefaultCommission, "0");
                    }
                }
                else
                {
                    getCommision = configSettingPrefs.GetString(SellaRen.DefaultCommission, "0");
                }
                // Both fallbacks default to "0", so this is empty only when a stored preference
                // value is itself empty.
                if (!string.IsNullOrEmpty(getCommision))
                {
                    decimal min = UtilMethods.Convert_ToDecimal_CultureValue("0.0");
                    var data = (UtilMethods.Convert_ToDecimal_CultureValue(getCommision) * 2) / 2;
                    seekBar.Max = decimal.ToInt32(Convert.ToDecimal(getCommision) * 2);
                    seekMinValue.Text = min.ToString();
                    seekMaxValue.Text = String.Format("{0:0.0}", data);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Resets all commission preferences to a fresh state. The visibility flag goes to the
        /// config store and to both QQ and FQ selection stores. Both config commissions are set to
        /// "0". The computed default is stored under DefaultCommission, which defaultCommission
        /// later reads as the seek bar ceiling.
        /// </summary>
        public void SetDefaultValue(Context ctx)
        {
            try
            {
                // Four separate preference files hold the quick-quote and firm-quote commission
                // state and their config counterparts.
                var QQCommission = Application.Context.GetSharedPreferences(SellaRen.QQCommission, FileCreationMode.Private);
                var ConfigQQCommission = Application.Context.GetSharedPreferences(SellaRen.QQConfigCommission, FileCreationMode.Private);

                var FQCommission = Application.Context.GetSharedPreferences(SellaRen.FQCommission, FileCreationMode.Private);
                var ConfigFQCommission = Application.Context.GetSharedPreferences(SellaRen.FQConfigCommission, FileCreationMode.Private);

                // Has to come before configSettingPrefs.Edit below, because this call is what
                // assigns configSettingPrefs, and it also sets CommonClass.DefaultCommission.
                bool ToggleVisibilityFlag = GetDefaultCommissionValue(ctx);

                var editorConfigsettings = configSettingPrefs.Edit();
                editorConfigsettings.PutBoolean(SellaRen.GetToggleSelectionVisibility, ToggleVisibilityFlag);
                editorConfigsettings.Apply();

                var editor = QQCommission.Edit();
                editor.PutBoolean(SellaRen.GetQQCommisionSelected, ToggleVisibilityFlag);
                editor.Apply();

                var configQQCommission = ConfigQQCommission.Edit();
                configQQCommission.PutString(SellaRen.GetQQConfigCommission, "0");
                configQQCommission.Apply();

                var editor_FM = FQCommission.Edit();
                editor_FM.PutBoolean(SellaRen.GetFQCommisionSelected, ToggleVisibilityFlag);
                editor_FM.Apply();

                var editor_ConfigFM = ConfigFQCommission.Edit();
                editor_ConfigFM.PutString(SellaRen.GetFQConfigCommission, "0");
                editor_ConfigFM.Apply();

                // Read after GetDefaultCommissionValue, so it holds the newly computed default
                // rather than an older one.
                decimal DefaultCommission = CommonClass.DefaultCommission;

                var edit_configSetting = configSettingPrefs.Edit();
                edit_configSetting.PutString(SellaRen.DefaultCommission, DefaultCommission.ToString());
                edit_configSetting.Apply();

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Returns true only for a ColorDrawable background in the green colour. It has no
        /// try/catch, so a non-colour background raises an exception in the caller.
        /// </summary>
        public bool checkButtonSelected(Button btnCurrentID)
        {
            bool flag = false;
            var buttonColor = btnCurrentID.Background;
            var buttonColorValue = buttonColor as ColorDrawable;
            var green_color = green.ToArgb();
            if (buttonColorValue.Color.ToArgb() == green_color)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Null terms give false without any checking. Otherwise the result comes from
        /// GetNonStandardTermSelection.
        /// </summary>
        public bool NonStandardLeaseTerms(string LeaseTerms, List<string> strLeaseTerm)
        {
            bool flag = false;
            try
            {
                if (LeaseTerms != null)
                {
                    flag = GetNonStandardTermSelection(LeaseTerms, strLeaseTerm);
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            return flag;
        }

        /// <summary>
        /// Returns true when any list entry, after trimming leading whitespace, is not a substring
        /// of Checkterm. For example, Checkterm "12,24,36" with entries "12" and " 48" gives true
        /// because "48" is missing. An empty list gives false, and "2" counts as present in "12".
        /// </summary>
        public bool GetNonStandardTermSelection(string Checkterm, List<string> InputArray)
        {
            bool flag = false;
            try
            {
                for (int i = 0; i < InputArray.Count; i++)
                {
                    string inputString = InputArray[i];
                    if (!Checkterm.Contains(inputString.TrimStart()))
                        flag = true;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            return flag;
        }

        /// <summary>
        /// Clears every green button to black and leaves grey and black buttons as they are.
        /// </summary>
        public void SetLeaseTerm_ColorBlack(Button[] buttonsArray)
        {
            try
            {
                for (int i = 0; i < buttonsArray.Length; i++)
                {
                    Button buttonID = buttonsArray[i];
                    var buttonColor = buttonID.Background;
                    var buttonColorValue = buttonColor as ColorDrawable;
                    var green_color = green.ToArgb();
                    if (buttonColorValue.Color.ToArgb() == green_color)
                    {
                        buttonID.SetBackgroundColor(black);
                        buttonID.SetTextColor(white);
                        CustomFontMethods.ApplyFonts_SingleButton(fnt_Light, buttonID);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            }

        /// <summary>
        /// Applies one user role's uplift settings and returns whether the commission control is
        /// shown. It adjusts CommonClass.DefaultCommission, which GetDefaultCommissionValue has
        /// already set to the partner default. When the role's default applies, the smaller of the
        /// two values is kept; when it does not apply, the default becomes 0.
        /// </summary>
        public bool GetCommissionFlag(string UpliftVisibleForUser, string UserAccesslevel, string ApplyDefaultUplifForUser, string UserDefaultUpliftPercentage, string User_PerStatus)
        {
            bool flag = false;


            try
            {
                // Visible branch: the control is shown, unless the role's default uplift is not
                // applied. In that case the control is hidden and the default is zeroed.
                if (!string.IsNullOrEmpty(UpliftVisibleForUser) && Commission_Yes.CaseInsensitiveContains(UpliftVisibleForUser, StringComparison.OrdinalIgnoreCase))
                {
                    AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, UserAccesslevel + "_" + UpliftVisibleForUser + "-" + PartnerDefaultUpliftPercentage);
                    flag = true;
                    if (!string.IsNullOrEmpty(ApplyDefaultUplifForUser) && Commission_Yes.CaseInsensitiveContains(ApplyDefaultUplifForUser, StringComparison.OrdinalIgnoreCase))
                    {
                        // Keeps the lower value. With a partner default of 5, a role default of
                        // "3" makes it 3, while "8" leaves 5. An empty role default counts as 0.
                        if (UtilMethods.Convert_ToDecimal_CultureValue(string.IsNullOrEmpty(UserDefaultUpliftPercentage) ? "0" : UserDefaultUpliftPercentage) <= CommonClass.DefaultCommission)
                        {
                            CommonClass.DefaultCommission = UtilMethods.Convert_ToDecimal_CultureValue(string.IsNullOrEmpty(UserDefaultUpliftPercentage) ? "0" : UserDefaultUpliftPercentage);
                        }
                        AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, UserAccesslevel + "_" + ApplyDefaultUplifForUser + "-" + User_PerStatus);
                    }
                    else
                    {
                        AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, UserAccesslevel + "_" + ApplyDefaultUplifForUser + "-" + "0");
                        flag = false;
                        CommonClass.DefaultCommission = 0;
                    }

                }
                else if (!string.IsNullOrEmpty(UpliftVisibleForUser) && Commission_No.CaseInsensitiveContains(UpliftVisibleForUser, StringComparison.OrdinalIgnoreCase))
                {
                    // Hidden branch: the default is adjusted the same way, and afterwards it is
                    // also saved under SetPercentage in configSettingPrefs. The control stays
                    // hidden either way.
                    if (!string.IsNullOrEmpty(ApplyDefaultUplifForUser) && Commission_Yes.CaseInsensitiveContains(ApplyDefaultUplifForUser, StringComparison.OrdinalIgnoreCase))
                    {
                        if (UtilMethods.Convert_ToDecimal_CultureValue(string.IsNullOrEmpty(UserDefaultUpliftPercentage) ? "0" : UserDefaultUpliftPercentage) <= CommonClass.DefaultCommission)
                        {
                            CommonClass.DefaultCommission = UtilMethods.Convert_ToDecimal_CultureValue(string.IsNullOrEmpty(UserDefaultUpliftPercentage) ? "0" : UserDefaultUpliftPercentage);
                        }
                        AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, UserAccesslevel + "_" + ApplyDefaultUplifForUser + "-" + User_PerStatus);
                    }
                    else
                    {
                        AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, UserAccesslevel + "_" + ApplyDefaultUplifForUser + "-" + "0");
                        CommonClass.DefaultCommission = 0;
                    }
                    AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, UserAccesslevel + "_" + UpliftVisibleForUser + "-" + PartnerDefaultUpliftPercentage);
                    var edit_defaultCommission = configSettingPrefs.Edit();
                    edit_defaultCommission.PutString(SellaRen.SetPercentage, CommonClass.DefaultCommission.ToString());
                    edit_defaultCommission.Apply();


                    flag = false;
                }
                else
                {
                    // A visibility value that is neither yes nor no, including an empty one, uses
                    // pricing.FMVMaxUplift as the default and shows the control. A null
                    // FMVMaxUplift throws on .Value, and the flag stays false.
                    AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, UserAccesslevel + "_" + UpliftVisibleForUser + "-" + CountryLevelUpliftPercentage);
                    CommonClass.DefaultCommission = (decimal)pricing.FMVMaxUplift.Value;
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
            return flag;
        }

        /// <summary>
        /// Works out the default commission from the stored configuration and returns whether the
        /// commission toggle is visible. It also assigns the role labels, configSettingPrefs,
        /// userContactAccessLevelId and pricing, which GetCommissionFlag and SetDefaultValue read.
        /// The checks run in order: FAM user, partner uplift on, partner uplift off, anything else.
        /// With no stored config or no pricing, it returns false.
        /// </summary>
        public bool GetDefaultCommissionValue(Context context)
        {
            bool flag = false;
            try
            {
                var appContext = Android.App.Application.Context;
                Commission_Yes = context.Resources.GetString(Resource.String.Commission_Yes);
                Commission_No = context.Resources.GetString(Resource.String.Commission_No);
                AccessLevel_Commission = context.Resources.GetString(Resource.String.AccessLevel_Commission);
                GeneralUser = context.Resources.GetString(Resource.String.GeneralUser);
                AdminUser = context.Resources.GetString(Resource.String.AdminUser);
                QuoteUser = context.Resources.GetString(Resource.String.QuoteUser);
                configSettingPrefs = Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null)
                {
                    if (configSettingsResponse.ConfigurationDataset.UserProfile != null)
                    {
                        userContactAccessLevelId = configSettingsResponse.ConfigurationDataset.UserProfile.UserContactAccessLevelCd;
                    }
                    if (configSettingsResponse.ConfigurationDataset != null && configSettingsResponse.ConfigurationDataset.Pricing != null)
                    {
                        pricing = configSettingsResponse.ConfigurationDataset.Pricing;
                        var userAccessLevelId = UtilMethods.GetUserAccessLevelId_fromConfig();
                        // FAM users skip all partner and role rules; they get the FMVMaxUplift
                        // value with the toggle shown.
                        if (!string.IsNullOrEmpty(userAccessLevelId) && context.Resources.GetString(Resource.String.FAMUser).CaseInsensitiveContains(userAccessLevelId, StringComparison.OrdinalIgnoreCase))
                        {
                            AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_FAMUser));
                            CommonClass.DefaultCommission = (decimal)pricing.FMVMaxUplift.Value;
                            flag = true;
                        }
                        else if (!string.IsNullOrEmpty(pricing.TurnOnUpliftForPartner) && Commission_Yes.CaseInsensitiveContains(pricing.TurnOnUpliftForPartner, StringComparison.OrdinalIgnoreCase))
                        {
                            // Partner uplift on: when country rules are overridden, the default
                            // starts from the partner default and the user's role then refines it;
                            // otherwise the country maximum applies.
                            AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_PartnerUpliftON));

                            if (!string.IsNullOrEmpty(pricing.OverrideCountryUpliftRules) && Commission_Yes.CaseInsensitiveContains(pricing.OverrideCountryUpliftRules, StringComparison.OrdinalIgnoreCase))
                            {
                                AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_PartnerUplift));

                                CommonClass.DefaultCommission = UtilMethods.Convert_ToDecimal_CultureValue(string.IsNullOrEmpty(pricing.PartnerDefaultUpliftPercentage) ? "0" : pricing.PartnerDefaultUpliftPercentage);

                                // Role rules apply only when the access-level code is contained in
                                // the AccessLevel_Commission resource string. A code that passes
                                // this test but matches none of the three roles leaves the flag
                                // false and keeps the partner default.
                                if (!string.IsNullOrEmpty(userContactAccessLevelId) && AccessLevel_Commission.CaseInsensitiveContains(userContactAccessLevelId, StringComparison.OrdinalIgnoreCase))
                                {
                                    //User
                                    if (GeneralUser.CaseInsensitiveContains(userContactAccessLevelId, StringComparison.OrdinalIgnoreCase))
                                    {
                                        flag = GetCommissionFlag(pricing.UpliftVisibleForGeneralUser, GeneralUser, pricing.ApplyUpliftToGeneralUser, pricing.GeneralUserDefaultUpliftPercentage, GeneralUserDefaultUpliftPercentage);
                                    }
                                    //Admin
                                    else if (AdminUser.CaseInsensitiveContains(userContactAccessLevelId, StringComparison.OrdinalIgnoreCase))
                                    {
                                        flag = GetCommissionFlag(pricing.UpliftVisibleForAdminUser, AdminUser, pricing.ApplyUpliftToAdminUser, pricing.AdminUserDefaultUpliftPercentage, AdminUserDefaultUpliftPercentage);
                                    }
                                    //Quote User
                                    else if (QuoteUser.CaseInsensitiveContains(userContactAccessLevelId, StringComparison.OrdinalIgnoreCase))
                                    {
                                        flag = GetCommissionFlag(pricing.UpliftVisibleForQuoteUser, QuoteUser, pricing.ApplyUpliftToQuoteUser, pricing.QuoteUserDefaultUpliftPercentage, QuoteUserDefaultUpliftPercentage);
                                    }
                                }
                                else
                                {
                                    // Access levels outside the commission list keep the partner
                                    // default and show the toggle.
                                    AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_PartnerUplift_AccessLevel) + userContactAccessLevelId);
                                    flag = true;
                                }
                            }
                            else
                            {
                                AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_CountryUplift) + pricing.OverrideCountryUpliftRules + "-" + CountryLevelUpliftPercentage);
                                CommonClass.DefaultCommission = (decimal)pricing.FMVMaxUplift.Value;
                                flag = true;
                            }
                        }
                        else if (!string.IsNullOrEmpty(pricing.TurnOnUpliftForPartner) && Commission_No.CaseInsensitiveContains(pricing.TurnOnUpliftForPartner, StringComparison.OrdinalIgnoreCase))
                        {
                            // Partner uplift explicitly off: the toggle is hidden, and
                            // CommonClass.DefaultCommission keeps whatever value it already had.
                            AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_TurnOnUplift) + pricing.TurnOnUpliftForPartner);
                            flag = false;
                        }
                        else
                        {
                            // An empty or unrecognised partner setting falls back to the country
                            // maximum, the same as when country rules are not overridden.
                            AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_TurnOnUplift) + pricing.TurnOnUpliftForPartner);
                            CommonClass.DefaultCommission = (decimal)pricing.FMVMaxUplift.Value;
                            flag = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
            return flag;
        }

        /// <summary>
        /// Repeats GetDefaultCommissionValue step for step, with the same field assignments,
        /// logging and result. A change to the commission rules in one method does not carry over
        /// to the other.
        /// </summary>
        public bool GetDefaultCommissionValue1(Context context)
        {
            bool flag = false;
            try
            {
                var appContext = Application.Context;
                Commission_Yes = context.Resources.GetString(Resource.String.Commission_Yes);
                Commission_No = context.Resources.GetString(Resource.String.Commission_No);
                AccessLevel_Commission = context.Resources.GetString(Resource.String.AccessLevel_Commission);
                GeneralUser = context.Resources.GetString(Resource.String.GeneralUser);
                AdminUser = context.Resources.GetString(Resource.String.AdminUser);
                QuoteUser = context.Resources.GetString(Resource.String.QuoteUser);
                configSettingPrefs = Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private);
                ConfigSettingsResponse configSettingsResponse = UtilMethods.GetConfigSettingsFromDevice();
                if (configSettingsResponse != null)
                {
                    if (configSettingsResponse.ConfigurationDataset.UserProfile != null)
                    {
                        userContactAccessLevelId = configSettingsResponse.ConfigurationDataset.UserProfile.UserContactAccessLevelCd;
                    }
                    if (configSettingsResponse.ConfigurationDataset != null && configSettingsResponse.ConfigurationDataset.Pricing != null)
                    {
                        pricing = configSettingsResponse.ConfigurationDataset.Pricing;
                        var userAccessLevelId = UtilMethods.GetUserAccessLevelId_fromConfig();
                        if (!string.IsNullOrEmpty(userAccessLevelId) && context.Resources.GetString(Resource.String.FAMUser).CaseInsensitiveContains(userAccessLevelId, StringComparison.OrdinalIgnoreCase))
                        {
                            AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_FAMUser));
                            CommonClass.DefaultCommission = (decimal)pricing.FMVMaxUplift.Value;
                            flag = true;
                        }
                        else if (!string.IsNullOrEmpty(pricing.TurnOnUpliftForPartner) && Commission_Yes.CaseInsensitiveContains(pricing.TurnOnUpliftForPartner, StringComparison.OrdinalIgnoreCase))
                        {
                            AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_PartnerUpliftON));

                            if (!string.IsNullOrEmpty(pricing.OverrideCountryUpliftRules) && Commission_Yes.CaseInsensitiveContains(pricing.OverrideCountryUpliftRules, StringComparison.OrdinalIgnoreCase))
                            {
                                AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_PartnerUplift));

                                CommonClass.DefaultCommission = UtilMethods.Convert_ToDecimal_CultureValue(string.IsNullOrEmpty(pricing.PartnerDefaultUpliftPercentage) ? "0" : pricing.PartnerDefaultUpliftPercentage);

                                if (!string.IsNullOrEmpty(userContactAccessLevelId) && AccessLevel_Commission.CaseInsensitiveContains(userContactAccessLevelId, StringComparison.OrdinalIgnoreCase))
                                {
                                    //User
                                    if (GeneralUser.CaseInsensitiveContains(userContactAccessLevelId, StringComparison.OrdinalIgnoreCase))
                                    {
                                        flag = GetCommissionFlag(pricing.UpliftVisibleForGeneralUser, GeneralUser, pricing.ApplyUpliftToGeneralUser, pricing.GeneralUserDefaultUpliftPercentage, GeneralUserDefaultUpliftPercentage);
                                    }
                                    //Admin
                                    else if (AdminUser.CaseInsensitiveContains(userContactAccessLevelId, StringComparison.OrdinalIgnoreCase))
                                    {
                                        flag = GetCommissionFlag(pricing.UpliftVisibleForAdminUser, AdminUser, pricing.ApplyUpliftToAdminUser, pricing.AdminUserDefaultUpliftPercentage, AdminUserDefaultUpliftPercentage);
                                    }
                                    //Quote User
                                    else if (QuoteUser.CaseInsensitiveContains(userContactAccessLevelId, StringComparison.OrdinalIgnoreCase))
                                    {
                                        flag = GetCommissionFlag(pricing.UpliftVisibleForQuoteUser, QuoteUser, pricing.ApplyUpliftToQuoteUser, pricing.QuoteUserDefaultUpliftPercentage, QuoteUserDefaultUpliftPercentage);
                                    }
                                }
                                else
                                {
                                    AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_PartnerUplift_AccessLevel) + userContactAccessLevelId);
                                    flag = true;
                                }
                            }
                            else
                            {
                                AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_CountryUplift) + pricing.OverrideCountryUpliftRules + "-" + CountryLevelUpliftPercentage);
                                CommonClass.DefaultCommission = (decimal)pricing.FMVMaxUplift.Value;
                                flag = true;
                            }
                        }
                        else if (!string.IsNullOrEmpty(pricing.TurnOnUpliftForPartner) && Commission_No.CaseInsensitiveContains(pricing.TurnOnUpliftForPartner, StringComparison.OrdinalIgnoreCase))
                        {
                            AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_TurnOnUplift) + pricing.TurnOnUpliftForPartner);
                            flag = false;
                        }
                        else
                        {
                            AppLoggerDroid.GetEvent(Android.App.Application.Context, TAG, appContext.Resources.GetString(Resource.String.Event_TurnOnUplift) + pricing.TurnOnUpliftForPartner);
                            CommonClass.DefaultCommission = (decimal)pricing.FMVMaxUplift.Value;
                            flag = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
            return flag;
        }

        /// <summary>
        /// Selects the button only when the saved lease-type list exists but is empty and the input
        /// string contains the FMV label. A null list does nothing.
        /// </summary>
        public void setGreenDefaultColor(List<string> LeaseType, string inputLeaseType, Button button)
        {
            try
            {
                if (LeaseType != null && LeaseType.Count == 0 && inputLeaseType.Contains(FMV))
                    setColorGreen(button, green);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);

            }
        }

        /// <summary>
        /// Returns the largest term in a comma-separated list and writes a hint into the
        /// non-standard term field. Any entry that is not an integer, including the blank left by a
        /// trailing comma, makes the parse throw, and CommonClass.AllowMaxTerm is used instead.
        /// </summary>
        public int GetMaxLeaseTerm(string leaseTerm, EditText edit_nonstandardTerm)
        {
            int maxTerm = 0;
            try
            {
                string[] leaseTermArr = leaseTerm.Split(',');
                // int.Parse accepts surrounding spaces, so "12, 24" parses without trimming.
                maxTerm = leaseTermArr.Max(c => int.Parse(c));
            }
            catch (Exception ex)
            {
                maxTerm = CommonClass.AllowMaxTerm;
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
            // Runs outside the try, so a failure while building the hint reaches the caller. The
            // localized hint has its literal "59" replaced by one less than the maximum; for
            // example, terms "12,36" give 36 and the text "35".
            string maxVal = UtilMethods.GetLocalizationString(Android.App.Application.Context.Resources.GetString(Resource.String.NonStandardTerm_DefaultHint), Android.App.Application.Context.Resources.GetString(Resource.String.MX_NonStandardTerm));
            edit_nonstandardTerm.Hint = maxVal.Replace("59", (maxTerm - 1).ToString());
            return maxTerm;
        }

        /// <summary>
        /// Removes a referral program from the list when its flag is N and the program entry equals
        /// one of the two referral labels. Only the first occurrence is removed. If the label is
        /// not in the list, IndexOf gives -1, RemoveAt throws, and the list comes back unchanged
        /// after logging. The same list object is modified and returned.
        /// </summary>
        public List<string> getProgramType(List<string> ProgramList, string strArray,string programArray)
        {
            try
            {
                if (ProgramList != null && ProgramList.Count > 0 && strArray == N)
                {
                    if (programArray == SixtyDayReferral)
                    {
                        int itemPosition = ProgramList.IndexOf(SixtyDayReferral);
                        ProgramList.RemoveAt(itemPosition);
                    }
                    if (programArray == NintyDayReferral)
                    {
                        int itemPosition = ProgramList.IndexOf(NintyDayReferral);
                        ProgramList.RemoveAt(itemPosition);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
            return ProgramList;
        }

        //Common code for Lease Type, Lease Terms and Frequency END 

    }

}
