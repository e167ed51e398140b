/*
 * Event payload holding the UpdateReasonDomain of an executed storage action, fixed at
 * construction.
 */
using System;

using StorageCommon;

namespace IxraDor
{
    public class StorageActionEventArgs : EventArgs
    {
        public UpdateReasonDomain ExecutedAction { get; private set; }

        public StorageActionEventArgs(UpdateReasonDomain executedAction) : base()
        {
            ExecutedAction = executedAction;
        }
    }
}
