/*
 * Holds a host name and two port numbers as public compile-time constants.
 */
namespace MiteZo
{
    public class wGCCONST
    {
        public const string STR_SERVICE_HOST = "localhost";
        public const int STR_SERVICE_PORT = 51215;
        public const int STR_CLIENT_PORT = 51216;
    }
}
