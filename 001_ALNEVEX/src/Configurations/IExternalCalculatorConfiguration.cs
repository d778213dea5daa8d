namespace ALNEVEX.Configurations
{
    /// <summary>
    /// Konfigurationsklasse für ALNEVEX.Forms.
    /// </summary>
    interface IExternalCalculatorConfiguration
    {
        /// <summary>
        /// Provides the address of the external calculator page.
        /// </summary>
        string Url { get; }
    }
}
