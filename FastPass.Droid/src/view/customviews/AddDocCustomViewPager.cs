using Android.Content;
using Android.Util;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// The additional documents pager; swipes are controlled as in CustomViewPager.
    /// </summary>
    public class AddDocCustomViewPager : CustomViewPager
    {
        public AddDocCustomViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
