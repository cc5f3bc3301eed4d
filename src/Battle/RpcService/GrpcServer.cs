/*
 * Hosts the battle gRPC service on a randomly chosen free port and then reports that address to
 * the battle manager. Start keeps the host part of the configured grpcAddr, replaces its port with
 * one from FindAvailablePort, and binds BattleApiService there. Once the server runs, Start
 * launches a background connection through BattleMgrClient. Stop reverses this: it disconnects the
 * client, shuts the server down with a forced kill after a timeout, and clears the server field so
 * Start can run again.
 */
using Battle.Grpc;
using UnityEngine;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;
using System.Threading.Tasks;
using Battle.ConfMgr;
namespace Battle.RpcService
{
    public class GrpcServer
    {
        /// <summary>
        /// Non-null exactly while a started server is held; Start and IsRunning both key off it.
        /// </summary>
        private global::Grpc.Core.Server server;
        /// <summary>
        /// Host and chosen port of the running server, as reported to BattleMgrClient.
        /// </summary>
        private string grpcAddr;

        public GrpcServer()
        {
        }
        

        /// <summary>
        /// 查找一个可用的随机端口
        /// </summary>
        /// <returns>可用的端口号</returns>
        private int FindAvailablePort()
        {
            // 使用动态端口范围 (49152-65535)，这是IANA推荐用于动态分配的端口范围
            string configuredAddr = MonoSingleton<ConfigManager>.Instance.Config.grpcAddr;
            string[] parts = configuredAddr.Split(':');
            string host = parts[0];
            
            // 获取当前系统中已被使用的端口
            HashSet<int> usedPorts = new HashSet<int>();
            
            // 添加所有活动的TCP连接端口
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            // Gathers the local and remote ports of every TCP connection, plus every TCP and UDP
            // listener. This is only a quick filter before the bind test below.
            foreach (var connection in ipGlobalProperties.GetActiveTcpConnections())
            {
                usedPorts.Add(connection.LocalEndPoint.Port);
                usedPorts.Add(connection.RemoteEndPoint.Port);
            }
            
            // 添加所有监听的TCP端口
            foreach (var endpoint in ipGlobalProperties.GetActiveTcpListeners())
            {
                usedPorts.Add(endpoint.Port);
            }
            
            // 添加所有监听的UDP端口
            foreach (var endpoint in ipGlobalProperties.GetActiveUdpListeners())
            {
                usedPorts.Add(endpoint.Port);
            }

            // 生成随机端口并检查是否可用
            System.Random random = new System.Random();
            int maxAttempts = 100; // 最大尝试次数，避免无限循环
            
            // Makes up to 100 draws from Random.Next(49152, 65536), whose upper bound is
            // exclusive, so ports 49152 through 65535 can come up. A draw already in the set is
            // skipped without binding, and the same port may be drawn twice.
            for (int attempt = 0; attempt < maxAttempts; attempt++)
            {
                // 生成49152-65535范围内的随机端口
                int randomPort = random.Next(49152, 65536);
                
                // 检查是否已被使用
                if (!usedPorts.Contains(randomPort))
                {
                    // 尝试绑定到这个端口以确认它真的可用
                    TcpListener listener = null;
                    try
                    {
                        // Starting and at once stopping a listener on all interfaces confirms the
                        // port could be bound at that moment. A bind failure throws and moves on
                        // to the next draw.
                        listener = new TcpListener(IPAddress.Any, randomPort);
                        listener.Start();
                        listener.Stop();
                        
                        // 端口可用，返回这个端口
                        return randomPort;
                    }
                    catch
                    {
                        // 端口绑定失败，继续尝试下一个随机端口
                        continue;
                    }
                    finally
                    {
                        // Stopping a listener that is already stopped, or never started, does
                        // nothing more, so this covers both the success and failure paths.
                        listener?.Stop();
                    }
                }
            }
            
            // 如果尝试次数用完仍未找到可用端口
            Debug.LogError($"[gRPC] 无法找到可用的端口");
            // 0 is the failure value Start checks for.
            return 0;
        }

        public bool Start()
        {
            // A second Start while a server is held is refused rather than replacing it.
            if (server != null)
            {
                Debug.LogWarning("[gRPC] Server is already running");
                return false;
            }

            try
            {
                string configuredAddr = MonoSingleton<ConfigManager>.Instance.Config.grpcAddr;
                // Only the part before the first ':' is used, so "localhost:50051" yields host
                // "localhost" and a freshly picked port.
                string[] parts = configuredAddr.Split(':');
                string host = parts[0];

                int availablePort = FindAvailablePort();
                if (availablePort == 0)
                {
                    Debug.LogError("[gRPC] 无法找到可用的端口来启动服务器");
                    return false;
                }
                
                // Must be set before ConnectToBattleMgrAsync, which passes it to
                // BattleMgrClient.SetGrpcAddr.
                grpcAddr = $"{host}:{availablePort}";

                // 创建服务器选项，配置keepalive（必须在Server构造函数中设置）
                var serverOptions = new List<ChannelOption>
                {
                    new ChannelOption("grpc.keepalive_permit_without_calls", 1),
                    new ChannelOption("grpc.keepalive_time_ms", 30000),     // 30秒
                    new ChannelOption("grpc.keepalive_timeout_ms", 10000)   // 10秒
                };

                var newServer = new global::Grpc.Core.Server(serverOptions);

                // 注册BattleApi
                newServer.Services.Add(BattleApi.BindService(new BattleApiService()));
                newServer.Ports.Add(new ServerPort(host, availablePort, ServerCredentials.Insecure));
                // server is assigned only after Start succeeds, so a failed Start leaves
                // IsRunning false and a later Start can try again.
                newServer.Start();
                
                server = newServer;
                Debug.Log($"[gRPC] Server started on address {grpcAddr} with PlayerService and BattleApi. Keepalive enabled: permit without calls, keep alive time 30s");
                
                // 异步连接到BattleMgr
                ConnectToBattleMgrAsync();
                
                // The connection task is started but not awaited, so Start returns as soon as the
                // server listens, and the task logs its own outcome.
                return true;
            }
            catch (Exception e)
            {
                Debug.LogError($"[gRPC] Failed to start server: {e.Message}\n{e.StackTrace}");
                return false;
            }
        }

        public void Stop()
        {
            // The client is disconnected first, even when no server is held.
            if (BattleMgrClient.Instance.IsConnected)
            {
                BattleMgrClient.Instance.Disconnect();
            }

            if (server != null)
            {
                // ShutdownAsync lets in-flight calls finish. If that takes longer than 5 seconds,
                // the TimeoutException sends control to KillAsync, which cancels them.
                try
                {
                    // 优雅关闭，等待最多5秒
                    if (!server.ShutdownAsync().Wait(TimeSpan.FromSeconds(5)))
                        throw new System.TimeoutException();
                    Debug.Log("gRPC服务已关闭，端口 已释放");
                    Debug.Log("[gRPC] Server stopped");
                }
                catch (System.TimeoutException)
                {
                    // 优雅关闭超时，强制杀死
                    Debug.LogWarning("gRPC优雅关闭超时，强制释放资源");
                    server.KillAsync().Wait();
                }
                catch (Exception e)
                {
                    Debug.LogError($"[gRPC] Error stopping server: {e.Message}");
                }
                finally
                {
                    // Cleared in finally, so after any outcome IsRunning is false and Start may be
                    // called again.
                    server = null;

                    // Forces a full collection and waits for finalizers, so objects dropped above
                    // are finalized before Stop returns.
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                }
                Debug.Log("gRPC资源已完全清理，端口占用已释放");
            }
        }

        public bool IsRunning
        {
            get { return server != null; }
        }

        /// <summary>
        /// 异步连接到BattleMgr服务器
        /// </summary>
        private async Task ConnectToBattleMgrAsync()
        {
            // Exceptions are caught and logged here because Start never awaits this task.
            try
            {
                Debug.Log("[gRPC] Connecting to BattleMgr asynchronously...");
                BattleMgrClient.Instance.SetGrpcAddr(grpcAddr);
                bool success = await BattleMgrClient.Instance.ConnectAsync();
                if (success)
                {
                    Debug.Log("[gRPC] ✅ Successfully connected to BattleMgr");
                }
                else
                {
                    Debug.LogError("[gRPC] ❌ Failed to connect to BattleMgr");
                }
            }
            catch (Exception e)
            {
                Debug.LogError($"[gRPC] Exception while connecting to BattleMgr: {e.Message}\n{e.StackTrace}");
            }
        }
    }
}
