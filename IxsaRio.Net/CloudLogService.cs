using System;
using System.Threading.Tasks;
using Infrastructure.Utils;
using IxsaRio.Basic;
using IxsaRio.Net.Interface;
using IxsaRio.Net.Response;
using IxsaRio.Net.Routes;
using RestSharp;

namespace IxsaRio.Net
{
    /// <summary>
    /// 云日志：在后台上传一条记录，失败写入本地错误日志
    /// </summary>
    public static class CloudLogService
    {
        public static void UploadLog(string type, string message, string note, string route = "")
        {
            var request = new CloudLogRequest
            {
                Body = new { type, message, note, route, time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }
            };
            Task.Run(async () =>
            {
                var response = await IoC.Get<IServiceExecute>().ExecuteAsyncTry<BaseResponse>(request);
                if (response?.Code != 200)
                    LogUtil.WriteErrorLog($"云日志上传失败 {type} {message}: {response?.Message}");
            });
        }

        private class CloudLogRequest : BaseRequest
        {
            public object Body { get; set; }

            public override RestRequest BuildRestRequest()
            {
                var request = new RestRequest(ApiRoutes.CloudLog, Method.POST);
                request.AddJsonBody(Body);
                return request;
            }
        }
    }
}
