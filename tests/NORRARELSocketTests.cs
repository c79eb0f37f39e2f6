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
}
