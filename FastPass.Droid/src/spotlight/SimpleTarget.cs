using Android.Views;
using Android.Widget;

namespace FastPass.Droid.spotlight
{
    /// <summary>
    /// One coach mark built by SimpleTargetBuilder. Callers end the spotlight or move on from
    /// the Click events of its buttons.
    /// </summary>
    public class SimpleTarget
    {
        public Button SkipButton { get; }

        public Button NextButton { get; }

        internal View Overlay { get; }

        private readonly View point;
        private readonly float radius;
        private readonly int extraMargin;

        internal SimpleTarget(View point, float radius, int extraMargin, View overlay, Button skipButton, Button nextButton)
        {
            this.point = point;
            this.radius = radius;
            this.extraMargin = extraMargin;
            Overlay = overlay;
            SkipButton = skipButton;
            NextButton = nextButton;
        }

        /// <summary>
        /// Puts the circle around the point view and the texts below the circle. The overlay
        /// covers the window, so window positions are overlay positions.
        /// </summary>
        internal void PlaceAroundPoint()
        {
            int[] location = new int[2];
            point.GetLocationInWindow(location);
            float centerX = location[0] + point.Width / 2f;
            float centerY = location[1] + point.Height / 2f;

            View circle = Overlay.FindViewById<View>(Resource.Id.view1);
            ViewGroup.LayoutParams circleSize = circle.LayoutParameters;
            circleSize.Width = (int)(radius * 2);
            circleSize.Height = (int)(radius * 2);
            circle.LayoutParameters = circleSize;
            circle.X = centerX - radius;
            circle.Y = centerY - radius;

            Overlay.FindViewById<View>(Resource.Id.ll_ivlayout).Y = centerY + radius + extraMargin;
        }
    }
}
