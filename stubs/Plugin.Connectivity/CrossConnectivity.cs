// Stand-in for the Xam.Plugin.Connectivity package: whether this machine has a network interface up.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
	public static class CrossConnectivity
	{
		public static Connectivity Current { get; } = new Connectivity();
	}

	public class Connectivity
	{
		public bool IsConnected { get { return NetworkInterface.GetIsNetworkAvailable(); } }
	}
}
