using System;

namespace Belnotec.Website.Shared
{
    /// <summary>
    /// Holds a definition contract of a command log
    /// </summary>
    public interface IKaLogCommand
    {
        #region Properties (2)

        /// <summary>
        /// Gets or sets the time UTC.
        /// </summary>
        /// <value>The time UTC.</value>
        DateTime TimeUtc { get; set; }

        /// <summary>
        /// Gets or sets the name of the command.
        /// </summary>
        /// <value>The name of the command.</value>
        string CommandName { get; set; }

        #endregion Properties
    }

    /// <summary>
    /// Holds a definition contract of an exception log
    /// </summary>
    public interface IKaLogException
    {
        #region Properties (4)

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        string Message { get; set; }

        /// <summary>
        /// Gets or sets the Data.
        /// </summary>
        /// <value>The data.</value>
        string Data { get; set; }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        string Source { get; set; }

        /// <summary>
        /// Gets or sets the time UTC.
        /// </summary>
        /// <value>The time UTC.</value>
        DateTime TimeUtc { get; set; }

        #endregion Properties
    }
}
