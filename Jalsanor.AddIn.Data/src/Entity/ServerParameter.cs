/*
 * A name-value pair keyed by ParName, so each name can appear only once. ParValue is required
 * text.
 */
using System.ComponentModel.DataAnnotations;

namespace Jalsanor.AddIn.Data.Entity
{
    public class ServerParameter
    {
        [Key]
        public string ParName { get; set; }
        
        [Required]
        public string ParValue { get; set; }
    }
}
