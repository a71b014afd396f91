using System;

namespace GARTATRO.Exceptions
{
    //Thrown when a request needs the signed-in user but the session has none
    public class LogoutException : Exception
    {
        public LogoutException(string message) : base(message) { }
    }
}
