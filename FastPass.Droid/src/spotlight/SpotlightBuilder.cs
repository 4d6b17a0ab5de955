using Android.App;
using Android.Views.Animations;

namespace FastPass.Droid.spotlight
{
    /// <summary>
    /// Sets up a spotlight over an activity: its coach marks in order and how each fades in.
    /// </summary>
    public class SpotlightBuilder
    {
        private readonly Activity activity;
        private SimpleTarget[] targets = new SimpleTarget[0];
        private long duration;
        private IInterpolator animation;

        public SpotlightBuilder(Activity activity)
        {
            this.activity = activity;
        }

        public SpotlightBuilder SetTargets(params SimpleTarget[] targets)
        {
            this.targets = targets;
            return this;
        }

        /// <summary>
        /// The fade-in time of each mark in milliseconds.
        /// </summary>
        public SpotlightBuilder SetDuration(long duration)
        {
            this.duration = duration;
            return this;
        }

        /// <summary>
        /// The interpolator of the fade-in.
        /// </summary>
        public SpotlightBuilder SetAnimation(IInterpolator animation)
        {
            this.animation = animation;
            return this;
        }

        /// <summary>
        /// Shows the first mark over the activity.
        /// </summary>
        public Spotlight Start()
        {
            Spotlight spotlight = new Spotlight(activity, targets, duration, animation);
            spotlight.Start();
            return spotlight;
        }
    }
}
