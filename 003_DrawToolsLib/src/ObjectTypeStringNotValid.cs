using System;

namespace DrawToolsLib
{
    /// <summary>
    /// Reports an object type name that matches no known type.
    /// </summary>
    public class ObjectTypeStringNotValid : Exception
    {
        public ObjectTypeStringNotValid() 
        {
        }

        public ObjectTypeStringNotValid(string message) 
            : base(message)
        {
        }

        public ObjectTypeStringNotValid(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
