// 底层设备的替身(stand-in, 不是真实设备): 在 127.0.0.1 的给定端口监听, 向每个连接发送给定文本(GB2312编码)后关闭, 直到停止
// 用法: dotnet run stubs/Floor.cs -- 端口 文本
System.Text.Encoding.RegisterProvider( System.Text.CodePagesEncodingProvider.Instance );
byte[] sendBytes = System.Text.Encoding.GetEncoding( "GB2312" ).GetBytes( args[ 1 ] );
System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener( System.Net.IPAddress.Loopback, int.Parse( args[ 0 ] ) );
listener.Start();
while ( true )
{
    using ( System.Net.Sockets.Socket socket = listener.AcceptSocket() )
    {
        socket.Send( sendBytes );
    }
}
