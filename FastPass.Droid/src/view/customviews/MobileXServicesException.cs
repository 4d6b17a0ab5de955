namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// Texts shown when a service's data could not be had.
    /// </summary>
    public static class MobileXServicesException
    {
        /// <summary>
        /// The toast text shown when the product list was never loaded.
        /// </summary>
        public const int FrequentFlyerNumber = Resource.String.TryAndConnectMessage;
    }
}
