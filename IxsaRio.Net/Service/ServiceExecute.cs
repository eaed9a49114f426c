using System;
using System.Threading.Tasks;
using Infrastructure.Utils;
using IxsaRio.Basic;
using IxsaRio.Net.Interface;
using IxsaRio.Net.Response;
using RestSharp;

namespace IxsaRio.Net.Service
{
    /// <summary>
    /// 向接口服务（NetworkConfig.ApiServer）发送请求，带上登录令牌
    /// </summary>
    public class ServiceExecute : IServiceExecute
    {
        private volatile string _token;

        public void Reset(string token)
        {
            _token = token;
        }

        public async Task<T> ExecuteAsyncTry<T>(BaseRequest request) where T : BaseResponse, new()
        {
            try
            {
                var restRequest = request.BuildRestRequest();
                var token = _token;
                if (!string.IsNullOrEmpty(token))
                {
                    restRequest.AddHeader("Authorization", "Bearer " + token);
                }

                var client = new RestClient(NetworkConfig.ApiServer) { Timeout = 15000 };
                var response = await client.ExecuteAsync(restRequest);
                if (response.ResponseStatus != ResponseStatus.Completed)
                {
                    LogUtil.WriteErrorLog($"请求失败 {restRequest.Resource}: {response.ErrorMessage}");
                    return null;
                }

                var result = new T();
                result.Analysis(response.Content, request.IsCustomAnalysis());
                return result;
            }
            catch (Exception ex)
            {
                LogUtil.WriteErrorLog($"请求失败 {request.GetType().Name}", ex);
                return null;
            }
        }
    }
}
