/*
 * Event data whose only payload is the public string list aoaData.
 */
using System;
using System.Collections.Generic;

namespace ArcMapAddin1.Events
{
    public class IETSaveEventArgs : EventArgs
    {
        public List<string> aoaData;

        public IETSaveEventArgs()
        {
        }
    }
}
