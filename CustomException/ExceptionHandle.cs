/*
 * Funnels thread and domain exceptions into one private method that writes them to
 * LMSysEnvironment.logger as errors.
 */
using System;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace CustomException
{
    public class ExceptionHandle
    {
        public static void DoUnhandledApplicationThreadException(Exception ex)
        {
            DoUnhandledException(ex);
        }

        public static void DoUnhandledDomainException(Exception ex)
        {
            DoUnhandledException(ex);
        }
        /// <summary>
        /// Both public entry points end here, so a change to the logging applies to both sources.
        /// </summary>
        private static void DoUnhandledException(Exception ex)
        {
            // The exception type, message and stack trace are logged.
            LMSysEnvironment.logger.Error(ex.ToString());
        }
    }
}
