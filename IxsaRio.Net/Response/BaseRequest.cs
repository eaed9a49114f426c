using RestSharp;

namespace IxsaRio.Net.Response
{
    /// <summary>
    /// 接口请求：构建 REST 请求，并声明应答是否自定义解析
    /// </summary>
    public abstract class BaseRequest
    {
        /// <summary>
        /// 为 true 时应答交给 BaseResponse.OnAnalysis 解析
        /// </summary>
        public virtual bool IsCustomAnalysis()
        {
            return false;
        }

        /// <summary>
        /// 路由相对于 NetworkConfig.ApiServer
        /// </summary>
        public abstract RestRequest BuildRestRequest();
    }
}
