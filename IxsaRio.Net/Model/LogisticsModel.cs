using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxsaRio.Net.Model
{
    /// <summary>
    /// 订单物流；Success 为 false 时 Message 是平台的错误信息
    /// </summary>
    public class LogisticsModel
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("companyName")]
        public string CompanyName { get; set; }

        [JsonProperty("mailNo")]
        public string MailNo { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("traces")]
        public List<LogisticsTrace> Traces { get; set; } = new List<LogisticsTrace>();
    }

    public class LogisticsTrace
    {
        [JsonProperty("time")]
        public string Time { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }
    }

    public class TaoBaoLogisticsModel : LogisticsModel
    {
    }

    public class JingXiLogisticsModel : LogisticsModel
    {
    }
}
