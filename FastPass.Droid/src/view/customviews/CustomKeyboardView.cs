using Android.Content;
using Android.InputMethodServices;
using Android.Util;
using Android.Views.Animations;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// The app's numeric keypad view.
    /// </summary>
    public class CustomKeyboardView : KeyboardView
    {
        public CustomKeyboardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Plays the keypad's opening animation; the caller makes the keypad visible.
        /// </summary>
        public void ShowWithAnimation(Animation animation)
        {
            StartAnimation(animation);
        }
    }
}
