/*
 * Shared static settings for the login, hall, game and chat servers, plus builders for the web API
 * addresses. AutoLogin picks the base address from IsDebug: 0 selects the public address, which
 * SetGongWangLogin can replace, and any other value selects the local one. Each Get_ method
 * appends a fixed path to that base. SetIPAddress fills LocalIP and IPV6 from this machine's
 * addresses, and CanIPv6 reads IPV6 when it chooses an address list, so SetIPAddress should run
 * first.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace JalveDex
{
    public static class NetworkExtension
    {
        public static int IPV6 = 0;
        public static string LocalIP = "";

        public static string LoginServerIP = "127.0.0.1";
        public static int LoginServerPort = 11041;
        public static int LoginSrverSate = -2;
        public static string m_sAccount = "";
        public static string m_sPwd = "";
        public static string m_sExtMsg = "1#0#1.1.1#1#1";

        public static string m_sHallGroup;
        public static string m_sHallIp;
        public static int m_nHallPort;
        public static string m_sHallv4;
        public static string m_sHallv6;

        public static string m_sGameIp;
        public static string m_sGameGroup;
        public static int m_nGamePort;
        public static string m_sGamev4;
        public static string m_sGamev6;

        public static string ChatServerIP = "192.168.0.65";
        public static int ChatServerPort = 10014;


        private static string BenDiLogin = "http://192.168.0.24:8012";//本地登陆地址
        private static string GongWangLogin = "http://login.example";//公网登陆地址

        /// <summary>
        /// Defaults to 1, so AutoLogin returns the local address until this is set to 0.
        /// </summary>
        public static int IsDebug = 1;
        public static int IsLogin = 0;
        public static string AutoLogin
        {
            get
            {
                if (IsDebug == 0)
                    return GongWangLogin;
                else
                    return BenDiLogin;
            }
        }
        public static bool IsUpBack = false;
        public static bool IsCheckName = false;
        public static bool IsZhuZi = true;
        public static bool IsShuShu = false;

        /// <summary>
        /// Replaces only the public base, which affects the built URLs only while IsDebug is 0.
        /// </summary>
        public static void SetGongWangLogin(string str)
        {
            GongWangLogin = str;
        }

        public static void SetIPAddress()
        {
            IPHostEntry host;
            // Resolves this machine's own host name to get its address list.
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    // An IPv6 address is accepted only when the text before its first colon is
                    // non-empty: "fe80::1" gives "fe80" and is taken, but "::1" gives "" and is
                    // skipped.
                    if (ip.ToString().Split(':')[0] != "")
                    {
                        IPV6 = 1;
                        LocalIP = ip.ToString();
                        return;
                    }

                }
                else if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    // The loop returns on the first accepted address of either family, in the
                    // order DNS lists them, so an IPv4 address listed first clears IPV6.
                    IPV6 = 0;
                    LocalIP = ip.ToString();
                    return;
                }
            }
            // This fallback runs only when no address qualified, and IPV6 keeps whatever value it
            // had before.
            LocalIP = "127.0.0.1";
        }

        //本机为IPv6时选用IPv6地址列表
        public static string[] CanIPv6(string sHost, string sHost6)
        {
            // Both arguments are '#'-separated lists. The IPv4 list is the default, and sHost6
            // replaces it only when IPV6 is 1 and the text before its first colon is not "0000",
            // e.g. "0000:..." keeps the IPv4 list.
            string[] astr = sHost.Split('#');
            if (IPV6 == 1)
            {
                //转换到IPv6
                if (sHost6.Split(':')[0] != "0000")
                {
                    astr = sHost6.Split('#');
                }
            }
            return astr;
        }

        public static string Get_AutoLoginURL()
        {
            return AutoLogin + "/api/gamelogin.aspx";
        }

        /// <summary>
        /// Builds the same address as Get_AutoLoginURL.
        /// </summary>
        public static string Get_RegisterURL()
        {
            return AutoLogin + "/api/gamelogin.aspx";
        }

        public static string Get_RePwdURL()
        {
            return AutoLogin + "/api/gamerepwd.aspx";
        }

        public static string Get_LoginIpURL()
        {
            return AutoLogin + "/api/getloginip.aspx";
        }

        public static string Get_BaiMingDanURL()
        {
            return AutoLogin + "/api/getbaimingdan.aspx";
        }

        public static string Get_UpLoadURL()
        {
            return AutoLogin + "/api/UpLoadApi.aspx";
        }

        public static string Get_TestReport()
        {
            return AutoLogin + "/api/TestReport.aspx";
        }

        public static string Get_AutoTestURL()
        {
            return AutoLogin + "/api/GetAutoTest.aspx";
        }

        public static string Get_ErrorReportURL()
        {
            return AutoLogin + "/api/report.aspx";
        }

        public static string Get_GongGaoList()
        {
            return AutoLogin + "/api/GetGongGaoList.aspx";
        }

        public static string Get_GongGaoInfo()
        {
            return AutoLogin + "/api/GetGongGaoInfo.aspx";
        }

        public static string Get_ModifyPassword()
        {
            // Builds the same address as Get_RePwdURL.
            return AutoLogin + "/api/gamerepwd.aspx";
        }

        public static string Post_Troubledata()
        {
            return AutoLogin + "/api/PostTroubledata.aspx";
        }
    }
}
