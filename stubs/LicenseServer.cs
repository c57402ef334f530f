// Stand-in for the licence server that checks product keys. No licence server can be had here,
// so it refuses every key: activation always fails.
namespace Melvalix.Core
{
    internal static class LicenseServer
    {
        public static bool Activate(string productName, string productKey, string machineGuid, out string tier)
        {
            tier = null;
            return false;
        }
    }
}
