/*
 * Carries an error flag and message plus a warning flag and message out of an operation; a new
 * instance reports neither.
 */
using System;

namespace IntegratedErosionToolkit
{
    public class IETResult
    {
        public bool error;
        public String e_message;
        public bool warning;
        public String w_message;

        public IETResult()
        {
            error = false;
            e_message = "";
            warning = false;
            w_message = "";
        }
    }
}
