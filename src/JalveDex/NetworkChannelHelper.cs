/*
 * Holds a channel's group, user type, user name, password and extra message, which start as
 * placeholder strings until SetSocketInfo replaces all five in one call.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Google.Protobuf;
using UnityEngine;

namespace JalveDex
{
    public class NetworkChannelHelper
    {
        private String ServerIP;
        private int ServerPort;
        public string groupname = "Group";
        public string usertype = "SvrUser";
        public string username = "UserName";
        public string userpass = "Password";
        public string ExtMsg = "extmsg";
        public bool btrace = true;
        MsgPacketHandler msghand;
        TcpClientSocket tcpClientSocket = null;
        /// <summary>
        /// Maps an int to a packet Type; it is empty when the helper is constructed.
        /// </summary>
        Dictionary<int, Type> m_ServerToClientPacketTypes = new Dictionary<int, Type>();
        public NetworkChannelHelper()
        {

        }
        public void SetSocketInfo(string gn, string ut, string un, string up, string em)
        {
            groupname = gn;
            usertype = ut;
            username = un;
            userpass = up;
            ExtMsg = em;
        }
    }
}
