using Nop.Core.Configuration;

namespace Nop.Plugin.FenriNia.Ixtetia
{
    /// <summary>
    /// Represents the plugin settings
    /// </summary>
    public class IxtetiaSettings : ISettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether to show the link to create a support request
        /// </summary>
        public bool ShowCreateSupportRequestLink { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether quote numbers are generated automatically
        /// </summary>
        public bool QuoteAutomaticNumbering { get; set; }

        /// <summary>
        /// Gets or sets the number given to the first quote when numbering is automatic
        /// </summary>
        public string QuoteStartNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether installation contract numbers are generated automatically
        /// </summary>
        public bool InstallContractAutomaticNumbering { get; set; }

        /// <summary>
        /// Gets or sets the number given to the first installation contract when numbering is automatic
        /// </summary>
        public string InstallContractStartNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether maintenance contract numbers are generated automatically
        /// </summary>
        public bool MaintenanceContractAutomaticNumbering { get; set; }

        /// <summary>
        /// Gets or sets the number given to the first maintenance contract when numbering is automatic
        /// </summary>
        public string MaintenanceContractStartNumber { get; set; }
    }
}
