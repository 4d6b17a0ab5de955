using Android.Widget;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// The ring chart of the firm quote list, with its own portion layout.
    /// </summary>
    public class DifferentColorCircularBorder2 : DifferentColorCircularBorder
    {
        public DifferentColorCircularBorder2(RelativeLayout parentLayout) : base(parentLayout, Resource.Layout.border_portion2)
        {
        }
    }
}
