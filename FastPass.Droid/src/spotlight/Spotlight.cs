using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Views.Animations;

namespace FastPass.Droid.spotlight
{
    /// <summary>
    /// A running spotlight: shows its coach marks one at a time as an overlay on the activity's
    /// window, the first one when it starts.
    /// </summary>
    public class Spotlight
    {
        private readonly ViewGroup window;
        private readonly Queue<SimpleTarget> targets;
        private readonly long duration;
        private readonly IInterpolator animation;
        private SimpleTarget current;

        internal Spotlight(Activity activity, IEnumerable<SimpleTarget> targets, long duration, IInterpolator animation)
        {
            window = (ViewGroup)activity.Window.DecorView;
            this.targets = new Queue<SimpleTarget>(targets);
            this.duration = duration;
            this.animation = animation;
        }

        internal void Start()
        {
            ShowNext();
        }

        /// <summary>
        /// Removes the mark shown and shows the next one; after the last one the spotlight ends.
        /// </summary>
        public void FinishTarget()
        {
            RemoveCurrent();
            ShowNext();
        }

        /// <summary>
        /// Removes the mark shown and drops the ones not shown yet.
        /// </summary>
        public void FinishSpotlight()
        {
            RemoveCurrent();
            targets.Clear();
        }

        private void ShowNext()
        {
            if (targets.Count > 0)
            {
                current = targets.Dequeue();
                window.AddView(current.Overlay);
                current.PlaceAroundPoint();

                AlphaAnimation fadeIn = new AlphaAnimation(0f, 1f);
                fadeIn.Duration = duration;
                if (animation != null)
                {
                    fadeIn.Interpolator = animation;
                }
                current.Overlay.StartAnimation(fadeIn);
            }
        }

        private void RemoveCurrent()
        {
            if (current != null)
            {
                window.RemoveView(current.Overlay);
                current = null;
            }
        }
    }
}
