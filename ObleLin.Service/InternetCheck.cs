/*
 * Offers two checks of network reach: the Windows connection state reported by wininet, and a
 * single ping to a host.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;

namespace ObleLin.Service
{
    public class InternetCheck
    {
        

        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        extern static bool InternetGetConnectedState(int Description, int ReservedValue);

        public static bool IsConnectInternet()
        {
            // Passes 0 for both arguments and returns what wininet reports, which describes the
            // local connection state rather than whether any server answers.
            return InternetGetConnectedState(0, 0);
        }


        public static bool PingIpOrDomainName(string strIpOrDName)
        {
            try
            {
                using (Ping objPingSender = new Ping())
                {
                    PingOptions objPingOptions = new PingOptions();

                    objPingOptions.DontFragment = true;


                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes("");

                    // Timeout in milliseconds; the ping sends an empty payload, and any exception,
                    // such as an unknown host name, gives false.
                    int intTimeout = 120;


                    PingReply objPingReply = objPingSender.Send(strIpOrDName, intTimeout, buffer, objPingOptions);

                    return objPingReply.Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
