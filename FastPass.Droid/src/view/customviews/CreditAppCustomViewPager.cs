using Android.Content;
using Android.Util;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// The credit application pager; swipes are controlled as in CustomViewPager.
    /// </summary>
    public class CreditAppCustomViewPager : CustomViewPager
    {
        public CreditAppCustomViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
