using System;

namespace DrawToolsLib
{
    /// <summary>
    /// Reports a saved drawing holding an object the reader cannot load.
    /// </summary>
    public class UnsupportedObjectOnReadOperationException : Exception
    {
        public UnsupportedObjectOnReadOperationException() 
        {
        }

        public UnsupportedObjectOnReadOperationException(string message) 
            : base(message)
        {
        }

        public UnsupportedObjectOnReadOperationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
