// Stand-in for the rda.SocketsForPCL package: a connected TCP socket's read and write streams.
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using Sockets.Plugin.Abstractions;

namespace Sockets.Plugin.Abstractions
{
	public interface ITcpSocketClient
	{
		Stream ReadStream { get; }
		Stream WriteStream { get; }
	}
}

namespace Sockets.Plugin
{
	public class TcpSocketClient : ITcpSocketClient
	{
		readonly TcpClient client = new TcpClient();

		public async Task ConnectAsync(string address, int port)
		{
			await client.ConnectAsync(address, port);
		}

		public Stream ReadStream { get { return client.GetStream(); } }
		public Stream WriteStream { get { return client.GetStream(); } }

		public void Dispose() { client.Close(); }
	}
}
