using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// Applies the app's asset fonts to views and texts. A font is named by its asset path, as the
    /// font string resources hold it (e.g. "fonts/x.ttf"). Null entries in the view arrays are
    /// skipped, since several screens pass views their layout may lack.
    /// </summary>
    public static class CustomFontMethods
    {
        /// <summary>
        /// The folder of the assets that holds the fonts.
        /// </summary>
        private const string FontFolder = "fonts/";

        /// <summary>
        /// Each font is read from the assets once and then reused for every view.
        /// </summary>
        private static readonly Dictionary<string, Typeface> typefaces = new Dictionary<string, Typeface>();

        internal static Typeface GetTypeface(string fontPath)
        {
            Typeface typeface;
            if (!typefaces.TryGetValue(fontPath, out typeface))
            {
                typeface = Typeface.CreateFromAsset(Application.Context.Assets, fontPath);
                typefaces[fontPath] = typeface;
            }
            return typeface;
        }

        public static void ApplyFonts_TextView(string fontPath, params TextView[] textViews)
        {
            Typeface typeface = GetTypeface(fontPath);
            foreach (TextView textView in textViews)
            {
                if (textView != null)
                {
                    textView.Typeface = typeface;
                }
            }
        }

        public static void ApplyFonts_Button(string fontPath, params Button[] buttons)
        {
            ApplyFonts_TextView(fontPath, buttons);
        }

        public static void ApplyFonts_SingleButton(string fontPath, Button button)
        {
            ApplyFonts_TextView(fontPath, button);
        }

        public static void ApplyFonts_EditText(string fontPath, params EditText[] editTexts)
        {
            ApplyFonts_TextView(fontPath, editTexts);
        }

        public static void ApplyFonts_AutoCompleteTextView(string fontPath, params AutoCompleteTextView[] autoCompleteTextViews)
        {
            ApplyFonts_TextView(fontPath, autoCompleteTextViews);
        }

        public static void ApplyFonts_Radiobutton(string fontPath, params RadioButton[] radioButtons)
        {
            ApplyFonts_TextView(fontPath, radioButtons);
        }

        /// <summary>
        /// Sets the font of the layouts' floating hints.
        /// </summary>
        public static void ApplyFonts_TextInputLayout(string fontPath, params TextInputLayout[] textInputLayouts)
        {
            Typeface typeface = GetTypeface(fontPath);
            foreach (TextInputLayout textInputLayout in textInputLayouts)
            {
                if (textInputLayout != null)
                {
                    textInputLayout.Typeface = typeface;
                }
            }
        }

        /// <summary>
        /// Menu items take no Typeface, so each title is replaced by the same text in a font span.
        /// </summary>
        public static void ApplyFonts_IMenuItems(string fontPath, params IMenuItem[] menuItems)
        {
            foreach (IMenuItem menuItem in menuItems)
            {
                if (menuItem != null)
                {
                    menuItem.SetTitle(GetCustomFontText(fontPath, menuItem.TitleFormatted.ToString()));
                }
            }
        }

        /// <summary>
        /// Gives the asset path of a font: a bare file name is looked up in the fonts folder, a
        /// path is kept as it is.
        /// </summary>
        public static string GetCustomFont_stringPath(string fontName)
        {
            return fontName.Contains("/") ? fontName : FontFolder + fontName;
        }

        /// <summary>
        /// The whole text in the given font, for texts set where no Typeface can be: dialog
        /// titles, messages and buttons.
        /// </summary>
        public static SpannableStringBuilder GetCustomFontText(string fontPath, string text)
        {
            SpannableStringBuilder fontText = new SpannableStringBuilder(text);
            fontText.SetSpan(new CustomFontFaceSpan(fontPath), 0, text.Length, SpanTypes.ExclusiveExclusive);
            return fontText;
        }
    }
}
