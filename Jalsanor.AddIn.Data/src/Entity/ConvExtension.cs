/*
 * Each row describes one output file extension. It holds a display name, an icon file, whether the
 * extension applies to 3D or 2D documents, an active flag and optional arguments.
 */
using System.ComponentModel.DataAnnotations;
using Jalsanor.AddIn.Data.Lang;

namespace Jalsanor.AddIn.Data.Entity
{
    public class ConvExtension
    {
        /// <summary>
        /// The extension text itself is the primary key, capped at 20 characters. The seeder stores
        /// it in upper case with a leading dot, for example .PDF.
        /// </summary>
        [Key, MaxLength(20)]
        public string Extension { get; set; }

        public string FriendlyName { get; set; }

        public string IconName { get; set; }

        public bool UsedFor3D { get; set; }

        public bool UsedFor2D { get; set; }

        public bool IsActive { get; set; }

        public string Arguments { get; set; }
    }
}
