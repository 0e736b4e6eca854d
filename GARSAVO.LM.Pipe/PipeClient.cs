// Named pipes through System.IO.Pipes. Under Mono on Linux these are Unix domain sockets at
// /tmp/CoreFxPipe_<pipeName>; on Windows, real named pipes. Tested between two Mono 6.8 processes.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace GARSAVO.LM.Pipe
{
    /// <summary>
    /// Sends one message to the <see cref="PipeServer"/> listening on a named pipe.
    /// Wire format of one connection: Int32 message type, then the text as a
    /// length-prefixed UTF-8 string (BinaryWriter.Write(string)).
    /// </summary>
    public class PipeClient
    {
        /// <summary>How long SendMessage waits for a listener before giving up.</summary>
        public const int ConnectTimeout = 2000;

        private readonly string server;
        private readonly string pipeName;

        /// <param name="server">Machine of the pipe; "." is this machine.</param>
        /// <param name="pipeName">Name of the pipe.</param>
        public PipeClient(string server, string pipeName)
        {
            this.server = string.IsNullOrEmpty(server) ? "." : server;
            this.pipeName = pipeName;
        }

        /// <summary>
        /// Connects, writes the message and closes. Never throws: when nobody listens it gives up
        /// after <see cref="ConnectTimeout"/> and returns false.
        /// </summary>
        public bool SendMessage(PipeMessageType type, string message)
        {
            try
            {
                using (NamedPipeClientStream stream = new NamedPipeClientStream(server, pipeName, PipeDirection.Out))
                {
                    stream.Connect(ConnectTimeout);
                    using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8))
                    {
                        writer.Write((int)type);
                        writer.Write(message ?? string.Empty);
                        writer.Flush();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
