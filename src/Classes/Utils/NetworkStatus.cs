/*
 * Connectivity states, split by carrier data or Wi-Fi; defaults to Unknown.
 */
namespace TorsaBex.Classes.Utils
{
    public enum NetworkStatus
    {
        Unknown,
        NotConnected,
        ConnectedViaCarrierDataNetwork,
        ConnectedViaWiFiNetwork
    }       
}
