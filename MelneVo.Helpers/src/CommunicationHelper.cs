using System.Net.NetworkInformation;

namespace MelneVo.Helpers
{
    public class CommunicationHelper
    {
        public static bool IsConnected()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public static bool IsConnectedLine()
        {
            return IsConnected();
        }
    }
}
