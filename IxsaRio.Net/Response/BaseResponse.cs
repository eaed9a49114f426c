using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxsaRio.Net.Response
{
    /// <summary>
    /// 接口应答：{ "code": ..., "message": ..., "data": { ... } }
    /// </summary>
    public class BaseResponse
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public void GetCodeAndMessage(JObject json)
        {
            Code = json.Value<int?>("code") ?? 0;
            Message = json.Value<string>("message");
        }

        /// <summary>
        /// 自定义解析（请求的 IsCustomAnalysis 为 true 时）
        /// </summary>
        protected virtual void OnAnalysis(string responseContent)
        {
            GetCodeAndMessage(JObject.Parse(responseContent));
        }

        internal void Analysis(string responseContent, bool isCustomAnalysis)
        {
            if (isCustomAnalysis)
            {
                OnAnalysis(responseContent);
                return;
            }

            // 常规解析：code、message，以及 data 对象中的字段
            var json = JObject.Parse(responseContent);
            GetCodeAndMessage(json);
            if (json["data"] is JObject data)
            {
                using (var reader = data.CreateReader())
                {
                    JsonSerializer.CreateDefault().Populate(reader, this);
                }
            }
        }
    }
}
