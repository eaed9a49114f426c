/*
 * Stand-in for the maker's AutoUpdater library: the address of the update server.
 */
namespace AutoUpdater.Services
{
    public static class ApiRouter
    {
        public static string ServerEndpoint { get; set; }
    }
}
