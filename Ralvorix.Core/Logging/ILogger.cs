/*
 * Logging sink that takes either an exception with an optional message or plain text.
 */
using System;

namespace Ralvorix.Core.Logging
{
    public interface ILogger
    {
        void Log(Exception e, string message = null);
        void Log(string text);
    }
}
