using System;
using System.Threading;
using IxsaRio.Basic;
using IxsaRio.Net.Interface;
using IxsaRio.Net.Response;
using IxsaRio.Net.Routes;
using RestSharp;

namespace IxsaRio.Net.Service
{
    /// <summary>
    /// 网关轮询：每 NetworkConfig.GatewayInterval 秒带令牌调用一次网关，上一次未结束时跳过
    /// </summary>
    public class GatewayService : IGatewayService
    {
        private readonly IServiceExecute _serviceExecute;
        private readonly object _sync = new object();
        private Timer _timer;
        private int _busy;

        public GatewayService(IServiceExecute serviceExecute)
        {
            _serviceExecute = serviceExecute;
        }

        public void Polling()
        {
            lock (_sync)
            {
                if (_timer != null)
                    return;
                var interval = TimeSpan.FromSeconds(Math.Max(1, NetworkConfig.GatewayInterval));
                _timer = new Timer(_ => Beat(), null, TimeSpan.Zero, interval);
            }
        }

        private async void Beat()
        {
            if (Interlocked.Exchange(ref _busy, 1) == 1)
                return;
            try
            {
                await _serviceExecute.ExecuteAsyncTry<BaseResponse>(new GatewayRequest());
            }
            finally
            {
                Interlocked.Exchange(ref _busy, 0);
            }
        }

        private class GatewayRequest : BaseRequest
        {
            public override RestRequest BuildRestRequest()
            {
                return new RestRequest(ApiRoutes.Gateway, Method.GET);
            }
        }
    }
}
