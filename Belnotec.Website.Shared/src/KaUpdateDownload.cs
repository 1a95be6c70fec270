namespace Belnotec.Website.Shared
{
    /// <summary>
    /// This describes an available update sent to clients. Version is free text, and
    /// RegexVersionPattern in KaExchangeParameters gives the expected form.
    /// </summary>
    public class KaUpdateDownload
    {
        #region Properties (3)

        /// <summary>
        /// Gets or sets the download link.
        /// </summary>
        /// <value>The download link.</value>
        public string DownloadLink { get; set; }

        /// <summary>
        /// Gets or sets the type of the release.
        /// </summary>
        /// <value>The type of the release.</value>
        public VersionReleaseType ReleaseType { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version { get; set; }

        #endregion Properties
    }
}
