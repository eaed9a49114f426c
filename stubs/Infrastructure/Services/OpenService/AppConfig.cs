/*
 * Stand-in for the maker's Infrastructure library: the app settings handed to its open (sign-in)
 * service and to its cloud statistics client.
 */
namespace Infrastructure.Services.OpenService
{
    public class AppConfig
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string AppCode { get; set; }
        public string UseName { get; set; }
        public string Version { get; set; }
    }
}
