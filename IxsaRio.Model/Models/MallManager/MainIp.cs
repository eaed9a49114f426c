/*
 * Maps three snake_case JSON fields to a mall's platform id, numeric main id and main IP string.
 */
namespace IxsaRio.Model.Models.MallManager
{
    public class MainIp
    {
        [Newtonsoft.Json.JsonProperty("platform_mall_id")]
        public string PlatformMallId { get; set; }

        [Newtonsoft.Json.JsonProperty("mall_main_id")]
        public int MallMainId { get; set; }

        [Newtonsoft.Json.JsonProperty("mall_main_ip")]
        public string MallMainIp { get; set; }
    }

}
