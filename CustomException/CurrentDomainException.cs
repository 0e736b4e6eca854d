/*
 * Logs unhandled domain exceptions by casting the event's exception object and passing it to
 * ExceptionHandle.
 */
using System;

namespace CustomException
{
    public class CurrentDomainException
    {
        public static void CurrentDomain_UnhandledException(Object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            ExceptionHandle.DoUnhandledDomainException(ex);
        }
    }
}
