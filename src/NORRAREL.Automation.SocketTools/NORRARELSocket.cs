/*
 * Opens a TCP connection to an IPv4 address and port, reads one reply and returns it decoded as
 * GB2312 text. SynConnectToServer waits first, gets a connected socket from ContectSocket, does a
 * single receive, and closes the socket in a finally block. Errors from connecting or receiving
 * come back as returned exception text rather than being thrown.
 */
using System;

namespace NORRAREL.Automation.SocketTools
{
    /// <remarks>
    /// socket 方式进行打印
    /// </remarks>
    public class NORRARELSocket
    {
        /// <summary>
        /// 注册代码页编码，使 GB2312 可用
        /// </summary>
        static NORRARELSocket()
        {
            // Without this registration, GetEncoding("GB2312") would throw on .NET Core, because
            // code-page encodings are not built in there.
            System.Text.Encoding.RegisterProvider( System.Text.CodePagesEncodingProvider.Instance );
        }

        /// <summary>
        /// 对底层进行Socket 连接，并返回相关信息
        /// </summary>
        /// <param name="floorip">底层Ip地址</param>
        /// <param name="floorport">底层端口</param>
        /// <param name="startServertimeInput">事件等待</param>
        /// <returns>
        /// 底层返回的字符串，异常时返回异常信息
        /// </returns>
        public static string SynConnectToServer( string floorip, string floorport, int startServertimeInput )
        {
            // The delay is in milliseconds. It sits outside the try, so an invalid negative value
            // throws to the caller instead of being returned as text.
            System.Threading.Thread.Sleep( startServertimeInput );//同步事件，等待返回时间
            int count = 0;
            try
            {
                System.Net.Sockets.Socket clientSocket = NORRARELSocket.ContectSocket( floorip, floorport );
                byte[] recvBytes = new byte[ 1024 ];
                try
                {
                    // This is a single blocking read, so only the first chunk of at most 1024
                    // bytes is decoded. A count of 0 means the peer closed the connection, and
                    // yields an empty string.
                    count = clientSocket.Receive( recvBytes );
                    return System.Text.Encoding.GetEncoding( "GB2312" ).GetString( recvBytes, 0, count );
                }
                catch (System.Exception ex)
                {
                    return string.Format( "底层数据接收异常:{0}", ex.ToString() );
                }
                finally
                {
                    if ( !clientSocket.Connected )
                    {
                        clientSocket = ContectSocket( floorip, floorport );
                    }
                    clientSocket.Close();
                }
            }
            catch (System.Exception ex)
            { 
                // Parse and connect failures from ContectSocket end up here. Callers can tell them
                // apart from real data only by the content of the text.
                return ex.ToString();
            }
        }

        /// <summary>
        /// 连接底层Socket,初始化Socket
        /// </summary>
        /// <remarks>
        /// Socket连接
        /// </remarks>
        /// <param name="ipInput">ip地址</param>
        /// <param name="portInput">端口号</param>
        /// <returns>已连接的Socket</returns>
        public static System.Net.Sockets.Socket ContectSocket( string ipInput, string portInput )
        {
            try
            {
                System.Net.IPAddress ipAddress = System.Net.IPAddress.Parse( ipInput );
                // int.Parse throws on non-numeric port text. For example, "9100" becomes port
                // 9100.
                System.Net.IPEndPoint ipEndpoint = new System.Net.IPEndPoint( ipAddress.Address, int.Parse( portInput ) );
                System.Net.Sockets.Socket clientSocket = new System.Net.Sockets.Socket( System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp );
                clientSocket.Connect( ipEndpoint );
                return clientSocket;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
