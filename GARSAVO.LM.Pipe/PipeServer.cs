// Named pipes through System.IO.Pipes. Under Mono on Linux these are Unix domain sockets at
// /tmp/CoreFxPipe_<pipeName>; on Windows, real named pipes. Tested between two Mono 6.8 processes.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace GARSAVO.LM.Pipe
{
    /// <summary>
    /// Listens on a named pipe on a background thread and raises <see cref="MessageReceived"/> for
    /// each message a <see cref="PipeClient"/> sends (one message per connection).
    /// The event is raised on the background thread: a form must marshal it (Control.BeginInvoke).
    /// </summary>
    public class PipeServer
    {
        private readonly string pipeName;
        private readonly object sync = new object();
        private Thread thread;
        private ManualResetEvent stopEvent;

        public PipeServer(string pipeName)
        {
            this.pipeName = pipeName;
        }

        public event EventHandler<PipeMessageEventArgs> MessageReceived;

        public string PipeName
        {
            get { return pipeName; }
        }

        /// <summary>Starts listening; does nothing when already listening.</summary>
        public void Start()
        {
            lock (sync)
            {
                if (thread != null)
                {
                    return;
                }
                stopEvent = new ManualResetEvent(false);
                thread = new Thread(Listen);
                thread.IsBackground = true;
                thread.Name = "PipeServer " + pipeName;
                thread.Start(stopEvent);
            }
        }

        /// <summary>Stops listening and waits briefly for the background thread to end.</summary>
        public void Stop()
        {
            Thread listener;
            lock (sync)
            {
                if (thread == null)
                {
                    return;
                }
                stopEvent.Set();
                listener = thread;
                thread = null;
            }
            if (listener != Thread.CurrentThread)
            {
                listener.Join(2000);
            }
        }

        private void Listen(object state)
        {
            ManualResetEvent stop = (ManualResetEvent)state;
            NamedPipeServerStream listening = null;
            try
            {
                while (!stop.WaitOne(0))
                {
                    try
                    {
                        if (listening == null)
                        {
                            listening = CreateInstance();
                        }
                        IAsyncResult wait = listening.BeginWaitForConnection(null, null);
                        if (WaitHandle.WaitAny(new WaitHandle[] { wait.AsyncWaitHandle, stop }) != 0)
                        {
                            break;
                        }
                        listening.EndWaitForConnection(wait);
                    }
                    catch (Exception)
                    {
                        // The pipe could not be created or the connection broke: wait, listen again.
                        if (listening != null)
                        {
                            listening.Dispose();
                            listening = null;
                        }
                        stop.WaitOne(100);
                        continue;
                    }

                    // The next instance listens before the connected one closes: a sender that
                    // connects meanwhile waits in the pipe instead of being lost.
                    NamedPipeServerStream connected = listening;
                    listening = null;
                    try
                    {
                        listening = CreateInstance();
                    }
                    catch (Exception)
                    {
                    }
                    PipeMessageEventArgs args = Receive(connected);
                    if (args != null)
                    {
                        OnMessageReceived(args);
                    }
                }
            }
            finally
            {
                if (listening != null)
                {
                    listening.Dispose();
                }
                stop.Close();
            }
        }

        private NamedPipeServerStream CreateInstance()
        {
            return new NamedPipeServerStream(pipeName, PipeDirection.In,
                NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        }

        /// <summary>Reads the one message of a connection and closes it; null if it holds none.</summary>
        private static PipeMessageEventArgs Receive(NamedPipeServerStream connected)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(connected, Encoding.UTF8))
                {
                    PipeMessageType type = (PipeMessageType)reader.ReadInt32();
                    return new PipeMessageEventArgs(type, reader.ReadString());
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                connected.Dispose();
            }
        }

        protected virtual void OnMessageReceived(PipeMessageEventArgs e)
        {
            EventHandler<PipeMessageEventArgs> handler = MessageReceived;
            if (handler != null)
            {
                try
                {
                    handler(this, e);
                }
                catch (Exception)
                {
                    // A failing handler must not end the listener.
                }
            }
        }
    }
}
