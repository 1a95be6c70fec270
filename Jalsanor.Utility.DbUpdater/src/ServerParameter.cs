/*
 * Entity storing one named value per row, keyed by ParName.
 */
using System.ComponentModel.DataAnnotations;

namespace Jalsanor.Utility.DbUpdater.Entity
{
    class ServerParameter
    {
        [Key]
        public string ParName { get; set; }

        /// <summary>
        /// ParValue cannot be null.
        /// </summary>
        [Required]
        public string ParValue { get; set; }
    }
}
