/*
 * Runs NORRARELSocket against loopback TcpListeners bound to port 0, so the OS picks a free port
 * that is read back from LocalEndpoint. The tests cover a direct connect, a received reply
 * returned as a string, and a refused connection reported as text rather than thrown.
 */
using NORRAREL.Automation.SocketTools;
using Xunit;

public class NORRARELSocketTests
{
    [Fact]
    public void ContectSocket连接或抛出()
    {
        using System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener( System.Net.IPAddress.Loopback, 0 );
        listener.Start();
        string port = ( (System.Net.IPEndPoint)listener.LocalEndpoint ).Port.ToString();
        using System.Net.Sockets.Socket socket = NORRARELSocket.ContectSocket( "127.0.0.1", port );
        Assert.True( socket.Connected );
        Assert.ThrowsAny<System.Exception>( () => NORRARELSocket.ContectSocket( "", port ) );
    }

    [Fact]
    public void SynConnectToServer返回底层GB2312文本()
    {
        using System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener( System.Net.IPAddress.Loopback, 0 );
        listener.Start();
        // The accept runs asynchronously so the synchronous call below can connect on this thread,
        // and the bytes are sent only after that connection is accepted.
        listener.AcceptSocketAsync().ContinueWith( t => t.Result.Send( new byte[] { 0xb4, 0xf2, 0xd3, 0xa1, 0xcd, 0xea, 0xb3, 0xc9 } ) );
        Assert.Equal( "打印完成", NORRARELSocket.SynConnectToServer( "127.0.0.1", ( (System.Net.IPEndPoint)listener.LocalEndpoint ).Port.ToString(), 0 ) );
    }

    [Fact]
    public void SynConnectToServer无人监听时返回异常信息()
    {
        System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener( System.Net.IPAddress.Loopback, 0 );
        listener.Start();
        string port = ( (System.Net.IPEndPoint)listener.LocalEndpoint ).Port.ToString();
        // Stopping frees the port, so the connect is refused. The assertion expects the exception
        // type name inside the returned string.
        listener.Stop();
        Assert.Contains( "SocketException", NORRARELSocket.SynConnectToServer( "127.0.0.1", port, 0 ) );
    }
}
