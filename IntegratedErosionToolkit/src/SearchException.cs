/*
 * Exception type with three constructors: no arguments, a message, or a message plus an inner
 * exception.
 */
using System;

namespace IntegratedErosionToolkit
{
    public class SearchException : Exception
    {
        public SearchException()
        {
        }

        public SearchException(string message)
            : base(message)
        {
        }

        public SearchException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
