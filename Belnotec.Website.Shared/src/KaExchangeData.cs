/*
 * Shared constants for data exchanged between client and API: regex patterns that check hardware
 * codes, GUIDs and version strings, a minimum description length, and string constants that either
 * start with "api/" and read as relative endpoint paths or are snake_case and uppercase
 * identifiers. VersionReleaseType gives release stages fixed integer values.
 */
namespace Belnotec.Website.Shared
{
    /// <summary>
    /// General parameters that will be exchanged between API and Client
    /// </summary>
    public static class KaExchangeParameters
    {
        #region Fields (4)

        /// <summary>
        /// Four dash-separated groups of four uppercase hex digits, 19 characters in all; lowercase
        /// is rejected. SharedUtility.GenerateDashedCode(input, 4, 4) fits it: 16 uppercase hash
        /// characters get dashes inserted at 4, 9 and 14, giving e.g. "1A2B-3C4D-5E6F-7A8B".
        /// </summary>
        public const string RegexHardwareCodePattern = @"^[A-F0-9]{4}-[A-F0-9]{4}-[A-F0-9]{4}-[A-F0-9]{4}$";
        /// <summary>
        /// Accepts hex in either case in 8-4-4-4-12 groups; each brace is optional on its own, so
        /// an unbalanced "{" with no "}" also matches.
        /// </summary>
        public const string RegexGuidPattern = @"^[{]?[0-9a-fA-F]{8}-([0-9a-fA-F]{4}-){3}[0-9a-fA-F]{12}[}]?$";
        public const int DescriptionMinLenght = 3;
        public const string RegexVersionPattern = @"^\d{1,2}\.\d{1,2}\.\d{1,2}\.\d{1,3}";

        #endregion Fields

        #region Exchange Related Values (34)

        // Exchange Related Values (34) 

        public const string AskServerPublicKey = "api/get_public_key";
        public const string ClientAuthenticated = "CLIENT_AUTHENTICATED";
        public const string CommandLogList = "command_log_list";
        public const string CurrentClockTimeLocale = "pc_clock_time_locale";
        public const string CurrentClockTimeUtc = "pc_clock_time_utc";
        public const string CustomerCode = "customer_code";
        public const string CustomerKey = "customer_key";
        public const string Description = "description";
        public const string DeActivateLicense = "api/deactivate_license";
        public const string ErrorMessage = "error_message";
        public const string ExceptionLogList = "exception_log_list";
        public const string GroupProductSku = "group_product_sku";
        public const string HardwareCode = "hardware_code";
        public const string HardwareHash = "hardware_hash";
        public const string HasError = "has_error";
        public const string HelloMessage = "hello_message";
        public const string LicenseSerialNumber = "lic_serial_number";
        public const string Notes = "notes";
        public const string Ping = "api/ping";
        public const string ProductAesIv = "AES_IV";
        public const string ProductAesKey = "AES_KEY";
        public const string ProductNumericVersion = "product_num_version";
        public const string ProductShortName = "product_short_name";
        public const string ProductVersion = "product_version";
        public const string RawData = "raw_data";
        public const string ReadLicense = "api/read_license";
        public const string RenewLicense = "api/renew_license";
        public const string ActivateLicense = "api/activate_license";
        public const string TokenId = "token_id";
        public const string TransferCode = "transfer_code";
        public const string UserLanguage = "user_language";
        public const string CheckUpdate = "api/check_updates";
        public const string SendCommands = "api/send_commands_stats";
        public const string SendExceptions = "api/send_exceptions_stats";

        #endregion Exchange Related Values
    }

    /// <summary>
    /// Version Release Type
    /// </summary>
    public enum VersionReleaseType
    {
        /// <summary>
        /// Each member has an explicit integer, so reordering the members keeps their numbers the
        /// same.
        /// </summary>
        Production = 0,
        Beta = 1,
        Alpha = 2,
        Developer = 3,
        Deprecated = 4
    }
}
