// Stand-in for the Unity engine (not Unity's code): its legacy networking, as a server on a TCP port of
// 127.0.0.1 that writes each RPC as one UTF-8 line, the name and arguments separated by tabs, to every client.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace UnityEngine
{
    public enum RPCMode
    {
        All
    }

    public enum NetworkStateSynchronization
    {
        Off
    }

    public struct NetworkPlayer
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RPCAttribute : Attribute
    {
    }

    public class NetworkView : Behaviour
    {
        public Component observed { get; set; }

        public NetworkStateSynchronization stateSynchronization { get; set; }

        public void RPC(string name, RPCMode mode, params object[] args)
        {
            Network.Send(name + "\t" + string.Join("\t", args) + "\n");
        }
    }

    public static class Network
    {
        private static readonly List<Socket> clients = new List<Socket>();
        private static TcpListener listener;
        private static int maxConnections;

        public static bool isServer => listener != null;

        public static void InitializeServer(int connections, int listenPort, bool useNat)
        {
            try
            {
                TcpListener server = new TcpListener(IPAddress.Loopback, listenPort);
                server.Start();
                listener = server;
                maxConnections = connections;
            }
            catch (Exception e) when (e is SocketException || e is ArgumentOutOfRangeException)
            {
                Debug.Log("Network.InitializeServer on port " + listenPort + " failed: " + e.Message);
                return;
            }
            PlayerLoop.Broadcast("OnServerInitialized", null);
        }

        public static void Disconnect()
        {
            clients.ForEach(c => c.Close());
            clients.Clear();
            listener?.Stop();
            listener = null;
        }

        // Once a frame: drops the clients that have closed, then accepts the waiting ones up to the maximum.
        internal static void Poll()
        {
            foreach (Socket client in clients.ToArray())
            {
                if (!IsOpen(client))
                {
                    clients.Remove(client);
                    client.Close();
                    PlayerLoop.Broadcast("OnPlayerDisconnected", new NetworkPlayer());
                }
            }
            while (listener != null && listener.Pending())
            {
                Socket client = listener.AcceptSocket();
                if (clients.Count >= maxConnections)
                {
                    client.Close();
                    continue;
                }
                client.Blocking = false;
                clients.Add(client);
                PlayerLoop.Broadcast("OnPlayerConnected", new NetworkPlayer());
            }
        }

        internal static void Send(string line)
        {
            byte[] data = Encoding.UTF8.GetBytes(line);
            foreach (Socket client in clients)
            {
                client.Send(data, 0, data.Length, SocketFlags.None, out SocketError _);
            }
        }

        // A client is open while it has not closed: what it sends is read and let go.
        private static bool IsOpen(Socket client)
        {
            try
            {
                return !client.Poll(0, SelectMode.SelectRead) || (client.Available > 0 && client.Receive(new byte[4096]) > 0);
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
