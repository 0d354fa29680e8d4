using System;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Exception that may be thrown in the toolkit that reflects details about
    /// the exceptional situation.
    /// </summary>
    public class IETException : Exception
    {
        /// <summary>
        /// Toolkit exception carrying an optional message.
        /// </summary>
        public IETException()
            : base()
        {
        }

        public IETException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// This overload passes neither the message nor the inner exception to the base class.
        /// </summary>
        public IETException(String message, Exception inner)
        {
            //Note: not currently implemented in constructors
        }
    }
}
