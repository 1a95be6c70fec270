/*
 * Five flags that name which kinds of components an operation leaves out. The clone, conversion,
 * copy, export, print, replace-frame and verify-draw settings each point to one row through
 * FilterId.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class ExclusionFilter
    {
        

        public int Id { get; set; }

        public bool ExcludeFromBom { get; set; }

        public bool ExcludeVirtualParts { get; set; }

        public bool ExcludeVirtualAssemblies { get; set; }

        public bool ExcludeHidden { get; set; }

        public bool ExcludeSuppressed { get; set; }

        /// <summary>
        /// These defaults equal the conversion, print and export filters the seeder builds. An
        /// object initializer runs after this constructor, so any value it sets replaces these
        /// defaults.
        /// </summary>
        public ExclusionFilter()
        {
            ExcludeFromBom = true;
            ExcludeVirtualParts = true;
            ExcludeVirtualAssemblies = false;
            ExcludeHidden = false;
            ExcludeSuppressed = true;
        }

        public ExclusionFilter(bool excludeFromBom, bool excludeVirtualParts, bool excludeVirtualAssemblies, bool excludeHidden, bool excludeSuppressed)
        {
            ExcludeFromBom = excludeFromBom;
            ExcludeVirtualParts = excludeVirtualParts;
            ExcludeVirtualAssemblies = excludeVirtualAssemblies;
            ExcludeHidden = excludeHidden;
            ExcludeSuppressed = excludeSuppressed;
        }
    }
}
