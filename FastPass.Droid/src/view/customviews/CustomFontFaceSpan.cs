using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// A text span that measures and draws its text in an asset font, given by its asset path.
    /// </summary>
    public class CustomFontFaceSpan : MetricAffectingSpan
    {
        private readonly Typeface typeface;

        public CustomFontFaceSpan(string fontPath)
        {
            typeface = CustomFontMethods.GetTypeface(fontPath);
        }

        public override void UpdateDrawState(TextPaint tp)
        {
            tp.SetTypeface(typeface);
        }

        public override void UpdateMeasureState(TextPaint textPaint)
        {
            textPaint.SetTypeface(typeface);
        }
    }
}
