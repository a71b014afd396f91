using System;

namespace GARTATRO.Exceptions
{
    //Input that failed a check; like CustomException it is shown to the user and not logged
    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message) { }
    }
}
