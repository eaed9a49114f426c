/*
 * Plugin descriptor read from camelCase JSON keys. It holds ids, sort order, group, api and
 * message arrays, version, path, a test entry, a start-page flag and an icon.
 */
using System;
using Newtonsoft.Json;

namespace IxsaRio.Model.Models
{
    public class WebPluginInfo
    {
        [JsonProperty("sysId")]
        public string SysId { get; set; }

        [JsonProperty("sortId")]
        public int SortId { get; set; }

        [JsonProperty("group")]
        public string Group { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("api")]
        public string[] Api { get; set; }

        [JsonProperty("message")]
        public string[] Message { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("testMain")]
        public string TestMain { get; set; }

        [JsonProperty("isStartPage")]
        public bool IsStartPage { get; set; }

        /// <summary>
        /// Computed on each read by appending "/index.html" to Path. For example, Path "plugins/a"
        /// gives "plugins/a/index.html", and a null Path gives "/index.html".
        /// </summary>
        public string Main => Path + "/index.html";

        [JsonProperty("icon")]
        public string Icon { get; set; }
    }
}
