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

        /// <summary>
        /// Only asks WinINet for the local connection state. No server is contacted, so true does
        /// not mean the API is reachable.
        /// </summary>
        public static bool IsConnectInternet()
        {
            int Description = 0;
            return InternetGetConnectedState(Description, 0);
        }


        /// <summary>
        /// Sends one ICMP echo with an empty payload and a 120 ms timeout. Any exception, such as
        /// an unresolvable name, gives false.
        /// </summary>
        public static bool PingIpOrDomainName(string strIpOrDName)
        {
            try
            {
                using (Ping objPingSender = new Ping())
                {
                    PingOptions objPinOptions = new PingOptions();

                    objPinOptions.DontFragment = true;


                    string data = "";
                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(data);

                    int intTimeout = 120;


                    PingReply objPinReply = objPingSender.Send(strIpOrDName, intTimeout, buffer, objPinOptions);

                    string strInfo = objPinReply.Status.ToString();
                    if (strInfo == "Success")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
