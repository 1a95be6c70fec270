/*
 * Entity for machine-wide settings; the database conversion adds one row, with PcDescription set
 * to the machine name and SendAnonymousData on.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    class GlobalSetting
    {
        public int Id { get; set; }
        public bool SendAnonymousData { get; set; }
        public string PcDescription { get; set; }
        public string PcNotes { get; set; }
        public string PcCustomerGuid { get; set; }
        public string PcCustomerKey { get; set; }
        public string TransferCode { get; set; }
        public string SoftwareVersion { get; set; }
    }
}
