// Stand-in for Plugin.Connectivity (Xamarin plugin): the machine's real network state, unless a test sets it.
using System.Linq;
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        static bool? connectedForTests;

        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();

        // Test-facing: what IsConnected reports; null goes back to the machine's real state.
        public static void SetConnectedForTests(bool? connected)
        {
            connectedForTests = connected;
        }

        public static void ResetForTests()
        {
            connectedForTests = null;
        }

        internal static bool IsConnected => connectedForTests ?? MachineIsConnected();

        // Connected when some interface other than the loopback is up.
        static bool MachineIsConnected()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                    n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            }
            catch (NetworkInformationException)
            {
                return false;
            }
        }
    }

    public sealed class ConnectivityImplementation
    {
        internal ConnectivityImplementation()
        {
        }

        public bool IsConnected => CrossConnectivity.IsConnected;
    }
}
