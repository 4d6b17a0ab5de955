using Android.App;
using Android.Views;
using Android.Widget;

namespace FastPass.Droid.spotlight
{
    /// <summary>
    /// Builds one coach mark: a circle of the given radius around a view, with a title, a
    /// description, a Skip button and, when its text is given, a Next button. SetTargets and
    /// SetTargetPosition show the mark's place in its series ("1/3").
    /// </summary>
    public class SimpleTargetBuilder
    {
        private readonly Activity activity;
        private View point;
        private float radius;
        private string title;
        private string description;
        private string skipText;
        private string nextText;
        private int targets;
        private int targetPosition;
        private int extraMargin;

        public SimpleTargetBuilder(Activity activity)
        {
            this.activity = activity;
        }

        /// <summary>
        /// The view the circle is centred on.
        /// </summary>
        public SimpleTargetBuilder SetPoint(View point)
        {
            this.point = point;
            return this;
        }

        public SimpleTargetBuilder SetRadius(float radius)
        {
            this.radius = radius;
            return this;
        }

        public SimpleTargetBuilder SetTitle(string title)
        {
            this.title = title;
            return this;
        }

        public SimpleTargetBuilder SetDescription(string description)
        {
            this.description = description;
            return this;
        }

        public SimpleTargetBuilder SetSkipButton(string text)
        {
            skipText = text;
            return this;
        }

        public SimpleTargetBuilder SetNextButton(string text)
        {
            nextText = text;
            return this;
        }

        /// <summary>
        /// The number of marks in the series.
        /// </summary>
        public SimpleTargetBuilder SetTargets(int targets)
        {
            this.targets = targets;
            return this;
        }

        /// <summary>
        /// This mark's place in the series, from 1.
        /// </summary>
        public SimpleTargetBuilder SetTargetPosition(int targetPosition)
        {
            this.targetPosition = targetPosition;
            return this;
        }

        /// <summary>
        /// Extra space in pixels between the circle and the texts below it.
        /// </summary>
        public SimpleTargetBuilder SetExtraMargin(int extraMargin)
        {
            this.extraMargin = extraMargin;
            return this;
        }

        public SimpleTarget Build()
        {
            View overlay = activity.LayoutInflater.Inflate(Resource.Layout.layout_spotlight, null);
            overlay.FindViewById<TextView>(Resource.Id.heading).Text = title;
            overlay.FindViewById<TextView>(Resource.Id.description).Text = description;

            TextView step = overlay.FindViewById<TextView>(Resource.Id.tv_spotlight_step);
            if (targets > 0)
            {
                step.Text = targetPosition + "/" + targets;
            }
            else
            {
                step.Visibility = ViewStates.Gone;
            }

            Button skipButton = overlay.FindViewById<Button>(Resource.Id.btn_skip);
            skipButton.Text = skipText;
            // A mark without a Next text keeps its Next button, hidden, so its Click can still be
            // subscribed.
            Button nextButton = overlay.FindViewById<Button>(Resource.Id.btn_Next);
            if (nextText != null)
            {
                nextButton.Text = nextText;
            }
            else
            {
                nextButton.Visibility = ViewStates.Gone;
            }

            return new SimpleTarget(point, radius, extraMargin, overlay, skipButton, nextButton);
        }
    }
}
