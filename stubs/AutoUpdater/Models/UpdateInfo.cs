/*
 * Stand-in for the maker's AutoUpdater library: the update the update server offers.
 */
using Newtonsoft.Json;

namespace AutoUpdater.Models
{
    public class UpdateInfo
    {
        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("notes")]
        public string Notes { get; set; }
    }
}
