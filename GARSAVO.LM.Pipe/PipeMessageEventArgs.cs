/*
 * Holds the type and text that PipeServer reads from one connection; private setters leave both
 * fixed after construction.
 */
using System;

namespace GARSAVO.LM.Pipe
{
    /// <summary>One message received by a <see cref="PipeServer"/>.</summary>
    public class PipeMessageEventArgs : EventArgs
    {
        public PipeMessageEventArgs(PipeMessageType messageType, string message)
        {
            MessageType = messageType;
            Message = message;
        }

        public PipeMessageType MessageType { get; private set; }

        public string Message { get; private set; }
    }
}
