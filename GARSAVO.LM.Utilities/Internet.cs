/*
 * Asks WinINet whether the machine has an Internet connection by any route; ConnectedState returns
 * the API's Boolean result.
 */
using System;
using System.Runtime.InteropServices;

namespace GARSAVO.LM.Utilities
{
    public class Internet
    {
        public const Int32 INTERNET_CONNECTION_CONFIGURED = 0x40;
        public const Int32 INTERNET_CONNECTION_LAN = 0x02;
        public const Int32 INTERNET_CONNECTION_MODEM = 0x01;
        public const Int32 INTERNET_CONNECTION_MODEM_BUSY = 0x08;
        public const Int32 INTERNET_CONNECTION_OFFLINE = 0x20;
        public const Int32 INTERNET_CONNECTION_PROXY = 0x04;
      
        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int connectionStates, int reserved);

        public static bool ConnectedState()
        {
            bool ret = false;
            int connStates = 0;

            // The flags written to connStates, which the public INTERNET_CONNECTION constants
            // describe, are discarded after the call.
            ret = InternetGetConnectedState(ref connStates, 0);

            return ret;
        }   
    }
}
