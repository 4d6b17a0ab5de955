using FastPass.Droid;

namespace ALRITRO.Resources.Values.Resw
{
    /// <summary>
    /// String ids shared by several screens.
    /// </summary>
    public static class CommonResource
    {
        public const int Select = Resource.String.customeroverview_select;

        public const int Success = Resource.String.Success;

        public const int Forms = Resource.String.Forms;
    }
}
