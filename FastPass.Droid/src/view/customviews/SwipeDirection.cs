/*
 * Names four swipe direction values: all, left, right and none.
 */
using Android.Views;
using Android.Views.Animations;
using static Android.Views.View;

namespace FastPass.Droid.view.customviews
{
    public enum SwipeDirection
    {
        all, left, right, none
    }
}
