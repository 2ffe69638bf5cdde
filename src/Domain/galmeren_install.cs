/*
 * Localizable install record: text fields, DefaultRecord, nullable UTC start and end dates, a day
 * count and a finished flag.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class galmeren_install : BaseEntity, ILocalizedEntity
    {
        public string? Name { get; set; }

        public string? Description { get; set; }

        public string? Body { get; set; }

        public bool? DefaultRecord { get; set; }

        public DateTime? InstallStartDateUtc { get; set; }

        public DateTime? InstallEndDateUtc { get; set; }

        /// <summary>
        /// Kept separately; nothing here derives it from the two dates.
        /// </summary>
        public int? InstallPeriodDays { get; set; }

        public bool? InstallFinished { get; set; }

    }
}
