/*
 * A single application-wide row holding the anonymous data flag and the per-PC text, keys and
 * version string. The seeder sets only SendAnonymousData.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class GlobalSetting
    {
        public int Id { get; set; }
        
        public bool SendAnonymousData { get; set; }

        // PC NOTES
        public string PcDescription { get; set; }
        
        public string PcNotes { get; set; }
        
        public string PcCustomerGuid { get; set; }

        public string PcCustomerKey { get; set; }

        public string TransferCode { get; set; }
        
        public string SoftwareVersion { get; set; }
    }
}
