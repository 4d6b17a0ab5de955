using FastPass.Droid;

namespace ALRITRO.Resources.Values.Resw
{
    /// <summary>
    /// String ids of the form buttons.
    /// </summary>
    public static class AccountResource
    {
        public const int Save = Resource.String.Save;

        public const int Cancel = Resource.String.cancel;
    }
}
