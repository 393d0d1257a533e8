using System;

namespace DrawToolsLib
{
    /// <summary>
    /// Reports a saved drawing written by a newer program version than the running one.
    /// </summary>
    public class InputFileVersionGreaterThanRunningExeException : Exception
    {
        public InputFileVersionGreaterThanRunningExeException() 
        {
        }

        public InputFileVersionGreaterThanRunningExeException(string message) 
            : base(message)
        {
        }

        public InputFileVersionGreaterThanRunningExeException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
