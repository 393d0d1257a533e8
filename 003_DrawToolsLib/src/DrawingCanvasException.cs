/*
 * Exception type for drawing-canvas errors, with the standard message, inner-exception and
 * serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DrawToolsLib
{
    [Serializable()]
    public class DrawingCanvasException : System.Exception
    {
        public DrawingCanvasException(string message)
            : base(message) { }

        public DrawingCanvasException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Without arguments, the message comes from the UnknownException application setting.
        /// </summary>
        public DrawingCanvasException()
            : base(DrawToolsLib.Properties.Settings.Default.UnknownException) { }

        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        protected DrawingCanvasException(SerializationInfo info,
                                         StreamingContext context)
            : base(info, context)
        { }
    }
}
