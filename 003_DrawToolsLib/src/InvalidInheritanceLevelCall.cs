using System;

namespace DrawToolsLib
{
    /// <summary>
    /// Reports a method called at the wrong level of the shape class hierarchy.
    /// </summary>
    public class InvalidInheritanceLevelCall : Exception
    {
        public InvalidInheritanceLevelCall() 
        {
        }

        public InvalidInheritanceLevelCall(string message) 
            : base(message)
        {
        }

        public InvalidInheritanceLevelCall(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
