using System;

namespace GARTATRO.Exceptions
{
    //Custom exception class for custom exceptions
    public class CustomException: Exception
    {
        // This constructor takes a parameter of type string
        public CustomException(string message) : base(message) { }
    }
}
