using System;

namespace Ralvorix.Core.Logging
{
    /// <summary>
    /// A logger that does nothing
    /// </summary>
    class DummyLogger : ILogger
    {
        /// <summary>
        /// Both overloads discard their input, for callers that need an ILogger but no output.
        /// </summary>
        public void Log(Exception e, string message = null)
        {
            
        }

        public void Log(string text)
        {
            
        }
    }
}
