/*
 * Entity for one file extension, with its usage flags and an argument string.
 */
using System.ComponentModel.DataAnnotations;

namespace Jalsanor.Utility.DbUpdater.Entity
{
    class ConvExtension
    {
        /// <summary>
        /// The extension string is the primary key, so each one is unique and at most 20 characters
        /// long.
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
