using System;

namespace Belnotec.Website.Shared
{
    /// <summary>
    /// A Client License (used for communicate)
    /// </summary>
    public class KaClientLicense
    {
        #region Properties (9)

        /// <summary>
        /// Gets or sets the arguments.
        /// </summary>
        /// <value>The arguments.</value>
        public string Arguments { get; set; }

        /// <summary>
        /// Gets or sets the group product SKU.
        /// </summary>
        /// <value>The group product SKU.</value>
        public string GroupProductSku { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is trial.
        /// </summary>
        /// <value><c>true</c> if this instance is trial; otherwise, <c>false</c>.</value>
        public bool IsTrial { get; set; }

        /// <summary>
        /// Gets or sets the license serial number.
        /// </summary>
        /// <value>The license serial number.</value>
        public Guid LicenseSerialNumber { get; set; } = Guid.Empty;

        /// <summary>
        /// Gets or sets the hardware code.
        /// </summary>
        /// <value>The hardware code.</value>
        public string HardwareCode { get; set; } = "";

        /// <summary>
        /// Gets or sets the license valid from date UTC.
        /// </summary>
        /// <value>The license valid from date UTC.</value>
        public DateTime ValidFromUtc { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Gets or sets the license expire date UTC.
        /// </summary>
        /// <value>The license expire date UTC.</value>
        public DateTime ExpireDateUtc { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Gets or sets the license offline expire date UTC.
        /// </summary>
        /// <value>The license offline expire date UTC.</value>
        public DateTime OfflineExpireDateUtc { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Gets or sets the transfer code.
        /// </summary>
        /// <value>The transfer code.</value>
        public string TransferCode { get; set; }

        #endregion Properties
    }
}
