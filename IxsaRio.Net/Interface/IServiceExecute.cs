using System.Threading.Tasks;
using IxsaRio.Net.Response;

namespace IxsaRio.Net.Interface
{
    /// <summary>
    /// 接口请求执行
    /// </summary>
    public interface IServiceExecute
    {
        /// <summary>
        /// 设置登录令牌，之后的每个请求都带上它
        /// </summary>
        void Reset(string token);

        /// <summary>
        /// 发送请求并解析应答；请求失败时返回 null
        /// </summary>
        Task<T> ExecuteAsyncTry<T>(BaseRequest request) where T : BaseResponse, new();
    }
}
