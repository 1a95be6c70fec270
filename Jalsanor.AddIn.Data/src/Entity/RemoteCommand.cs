/*
 * A stored operation name with its content and argument text, kept in the RemoteCommands set.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class RemoteCommand
    {
        public int Id { get; set; }

        public string Operation { get; set; }

        public string Content { get; set; }

        public string Arguments { get; set; }
    }
}
