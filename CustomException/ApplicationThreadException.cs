/*
 * Forwards thread exceptions to ExceptionHandle, which logs them; both methods unwrap
 * ThreadExceptionEventArgs and pass on only its exception.
 */
using System;
using System.Threading;

namespace CustomException
{
    public class ApplicationThreadException
    {
        public static void Application_ThreadException(Object sender, ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            ExceptionHandle.DoUnhandledApplicationThreadException(ex);
        }

        /// <summary>
        /// Called from CustomThreadException; the sender argument is not used.
        /// </summary>
        internal static void HandlerThreadException(CustomThreadException customThreadException, ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            ExceptionHandle.DoUnhandledApplicationThreadException(ex);

        }
        
    }
}
