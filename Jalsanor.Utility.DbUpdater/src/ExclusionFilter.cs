/*
 * Entity holding five exclusion flags, which the setting entities reference through their
 * FilterId.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    class ExclusionFilter
    {
        /// <summary>
        /// The defaults exclude items excluded from the BOM, virtual parts and suppressed items,
        /// and keep virtual assemblies and hidden items.
        /// </summary>
        public ExclusionFilter()
        {
            ExcludeFromBom = true;
            ExcludeVirtualParts = true;
            ExcludeVirtualAssemblies = false;
            ExcludeHidden = false;
            ExcludeSuppressed = true;
        }

        /// <summary>
        /// Sets each flag from the argument in the same position, with no defaults applied.
        /// </summary>
        public ExclusionFilter(bool excludeFromBom, bool excludeVirtualParts, bool excludeVirtualAssemblies, bool excludeHidden, bool excludeSuppressed)
        {
            ExcludeFromBom = excludeFromBom;
            ExcludeVirtualParts = excludeVirtualParts;
            ExcludeVirtualAssemblies = excludeVirtualAssemblies;
            ExcludeHidden = excludeHidden;
            ExcludeSuppressed = excludeSuppressed;
        }

        public int Id { get; set; }
        public bool ExcludeFromBom { get; set; }
        public bool ExcludeVirtualParts { get; set; }
        public bool ExcludeVirtualAssemblies { get; set; }
        public bool ExcludeHidden { get; set; }
        public bool ExcludeSuppressed { get; set; }
    }
}
