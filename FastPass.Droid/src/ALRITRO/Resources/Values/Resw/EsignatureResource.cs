using FastPass.Droid;

namespace ALRITRO.Resources.Values.Resw
{
    /// <summary>
    /// String ids of the e-signature screen.
    /// </summary>
    public static class EsignatureResource
    {
        /// <summary>
        /// The localization key of the contact picker's "Select" entry.
        /// </summary>
        public const int AccountInfo = Resource.String.customeroverview_key_4;

        public const int Sign = Resource.String.FIRMQUOTE_SIGNATURE;

        public const int FirstName = Resource.String.firstname;

        public const int LastName = Resource.String.lastname;

        public const int Email = Resource.String.email;

        public const int Phone_Number = Resource.String.phone;

        /// <summary>
        /// Shown when the first name is missing or invalid.
        /// </summary>
        public const int First_Name = Resource.String.enter_first_name;

        /// <summary>
        /// Shown when the last name is missing or invalid.
        /// </summary>
        public const int Last_Name = Resource.String.enter_last_name;
    }
}
