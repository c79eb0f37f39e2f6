#:project ../src/NORRAREL.Automation.SocketTools/NORRARELSocket.csproj
// 示例: dotnet run example/Example.cs -- ip 端口 [等待毫秒]
System.Console.WriteLine( NORRAREL.Automation.SocketTools.NORRARELSocket.SynConnectToServer( args[ 0 ], args[ 1 ], args.Length > 2 ? int.Parse( args[ 2 ] ) : 0 ) );
