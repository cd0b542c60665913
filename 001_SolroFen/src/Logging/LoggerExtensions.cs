using System;
using NLog;

namespace SolroFen.Logging
{
    /// <summary>
    /// Calls of NLog's Logger that the add-in's code makes and that NLog has since removed.
    /// </summary>
    public static class LoggerExtensions
    {
        /// <summary>
        /// NLog's former ErrorException: the message at Error level with the exception attached.
        /// </summary>
        public static void ErrorException(this Logger logger, string message, Exception exception)
        {
            logger.Error(exception, message);
        }
    }
}
