/*
 * Wraps an exception so that it is logged through ApplicationThreadException on another thread.
 */
using System;
using System.Threading;

namespace CustomException
{
    public class CustomThreadException
    {
        public CustomThreadException()
        {

        }

        public CustomThreadException(Exception ex)
        {
            // BeginInvoke queues ThreadExceptionHandler asynchronously, so the constructor returns
            // without waiting for the logging.
            new ThreadExceptionHandlerDelegate(ThreadExceptionHandler).BeginInvoke(ex,null,null);
        }
        public delegate void ThreadExceptionHandlerDelegate(Exception ex);

        public void ThreadExceptionHandler(Exception ex)
        {
            ApplicationThreadException.HandlerThreadException(this, new ThreadExceptionEventArgs(ex));
        }
    }
}
