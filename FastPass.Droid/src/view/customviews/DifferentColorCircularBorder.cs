using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// Draws a ring chart in a RelativeLayout out of portions: each portion is a circular
    /// ProgressBar from its layout, turned to its start angle, filled over its sweep and tinted in
    /// its colour. Portions are laid over the earlier ones and never removed.
    /// </summary>
    public class DifferentColorCircularBorder
    {
        private readonly RelativeLayout parentLayout;
        private readonly int portionLayout;

        public DifferentColorCircularBorder(RelativeLayout parentLayout) : this(parentLayout, Resource.Layout.border_portion)
        {
        }

        protected DifferentColorCircularBorder(RelativeLayout parentLayout, int portionLayout)
        {
            this.parentLayout = parentLayout;
            this.portionLayout = portionLayout;
        }

        /// <summary>
        /// Adds the arc from startAngle to endAngle, in degrees clockwise, in the ARGB color.
        /// </summary>
        public void addBorderPortion(Context context, int color, int startAngle, int endAngle)
        {
            ProgressBar portion = (ProgressBar)LayoutInflater.From(context).Inflate(portionLayout, parentLayout, false);
            portion.Rotation = startAngle;
            portion.Max = 360;
            portion.Progress = endAngle - startAngle;
            portion.ProgressDrawable.SetColorFilter(new Color(color), PorterDuff.Mode.SrcIn);
            parentLayout.AddView(portion);
        }
    }
}
