using Jalsanor.AddIn.Data.Entity;
using System.Linq;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    /// <summary>
    /// Jalsanor Addin SRV_ADDRESSES parameters
    /// </summary>
    public static class SrvAddresses
    {
        /// <summary>
        /// Gets the App Base URL.
        /// <para>Eg. http://www.vendor.example</para>
        /// </summary>
        public static string BaseUrl
        {
            // Single throws if BASE_URL is missing or duplicated. Each read opens a new context.
            get => JalsanorDb.New().ServerParameters
                     .Single(x => x.ParName == "BASE_URL").ParValue;
        }

        /// <summary>
        /// Gets the App subscription management portal.
        /// <para>Eg. http://www.vendor.example/administracao-da-assinatura-do-produto</para>
        /// </summary>
        public static string SubscriptionsManagement
        {
            // The stored value is a path appended directly to BaseUrl, so a slash must come from
            // one side only. For example, the base plus "/ajuda/" gives the help address.
            get => BaseUrl + JalsanorDb.New().ServerParameters
                                 .Single(x => x.ParName == "SUBSCRIPTION_MANAGEMENT").ParValue;
        }

        /// <summary>
        /// Gets the App offline activation portal.
        /// <para>Eg. http://www.vendor.example/ativacao-offline-do-produto</para>
        /// </summary>
        public static string OfflineActivationPage
        {
            // This makes two queries, one for the base and one for the suffix, each with its own
            // context.
            get => BaseUrl + JalsanorDb.New().ServerParameters
                                 .Single(x => x.ParName == "OFFLINE_ACTIVATION_PAGE").ParValue;
        }

        /// <summary>
        /// Gets the App help page.
        /// <para>Eg. http://www.vendor.example/ajuda/</para>
        /// </summary>
        public static string HelpPage
        {
            get => BaseUrl + JalsanorDb.New().ServerParameters
                                 .Single(x => x.ParName == "HELP_PAGE").ParValue;
        }

        /// <summary>
        /// Gets the application support email.
        /// <para>Eg. support@vendor.example</para>
        /// </summary>
        public static string SupportEmail
        {
            // The support email is returned as stored, without BaseUrl.
            get => JalsanorDb.New().ServerParameters
                     .Single(x => x.ParName == "EMAIL_SUPPORT").ParValue;
        }

        /// <summary>
        /// Gets the API timeout in milliseconds.
        /// </summary>
        public static int ServerTimeoutMilliseconds
        {
            // int.Parse throws on a non-numeric value or on one beyond Int32. For example, "30000"
            // means 30 seconds.
            get => int.Parse(JalsanorDb.New().ServerParameters
                               .Single(x => x.ParName == "SERVER_TIMEOUT_MS").ParValue);
        }
    }
}
