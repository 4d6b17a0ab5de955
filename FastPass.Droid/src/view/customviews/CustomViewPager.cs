using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// A ViewPager whose touch swipes can be limited to one direction or turned off, so a quote's
    /// pages are left only once the current page is valid. Setting CurrentItem in code always
    /// moves the page. "left" allows only swipes to the page on the left (back), "right" only to
    /// the page on the right (forward).
    /// </summary>
    public class CustomViewPager : ViewPager
    {
        private float initialXValue;
        private SwipeDirection direction = SwipeDirection.all;

        /// <summary>
        /// True while the current drag heads for the page on the right, that is the finger moves
        /// from right to left. It is known when PageScrollStateChanged reports the drag.
        /// </summary>
        public bool isLeftToRightSwipe { get; private set; }

        /// <summary>
        /// The kind of quote this pager shows.
        /// </summary>
        public string QQType { get; set; }

        public CustomViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return IsSwipeAllowed(e) && base.OnTouchEvent(e);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return IsSwipeAllowed(ev) && base.OnInterceptTouchEvent(ev);
        }

        public void setAllowedSwipeDirection(SwipeDirection direction)
        {
            this.direction = direction;
        }

        /// <summary>
        /// Records where a touch starts and which way it moves, and refuses the moves the allowed
        /// direction rules out.
        /// </summary>
        private bool IsSwipeAllowed(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                initialXValue = e.GetX();
                isLeftToRightSwipe = false;
            }
            else if (e.Action == MotionEventActions.Move)
            {
                isLeftToRightSwipe = e.GetX() - initialXValue < 0;
            }

            if (direction == SwipeDirection.all)
            {
                return true;
            }
            if (direction == SwipeDirection.none)
            {
                return false;
            }
            if (e.Action == MotionEventActions.Move)
            {
                float diffX = e.GetX() - initialXValue;
                // A finger moving right brings the left page in, a finger moving left the right one.
                if (diffX > 0 && direction == SwipeDirection.right)
                {
                    return false;
                }
                if (diffX < 0 && direction == SwipeDirection.left)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
