/*
 * Exposes a bridge method, registered as an IJSBridgeService extension, that uploads
 * base64-encoded file content to object storage and returns its public URL. OnInitialize sets the
 * static storage settings and then builds both client instances, so it must run before UploadFile,
 * which reads those same static settings to build the object key and URL. Only the TOS client is
 * used for uploads here. Failures are logged and reported as a null return instead of an
 * exception.
 */
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.Basic.Utils;
using Infrastructure.Clients.Aliyuns;
using Infrastructure.Models.Clients;
using Infrastructure.Services.TOS;
using Infrastructure.Services.TOS.Model;
using Infrastructure.Utils;
using System;
using System.IO;

namespace IxsaRio.CommonModule.Extension
{
    [Mono.Addins.Extension(typeof(IJSBridgeService))]
    public class AliyunOSSBridgeService : BaseJSBridgeService
    {

        /// <summary>
        /// Created in OnInitialize after the static AliyunOSSModel settings are assigned.
        /// </summary>
        private AliyunOSSClient _osInstance;
        /// <summary>
        /// Created in OnInitialize; UploadFile calls its Client and needs it to be set first.
        /// </summary>
        private VolcengineTos _tosInstance;

        protected override void OnInitialize()
        {
            AliyunOSSModel.AliyunEndpoint = "http://oss-cn-shenzhen.aliyuncs.com";
            AliyunOSSModel.AliyunAccessKeyId = "<ALIYUN_ACCESS_KEY_ID>";
            AliyunOSSModel.AliyunAccessKeySecret = "<ALIYUN_ACCESS_KEY_SECRET>";
            AliyunOSSModel.AliyunOSSPicPath = "image/privateGoods";
            AliyunOSSModel.AliyunBucketName = "goods-image-bucket";

            _osInstance = new AliyunOSSClient();

            // The static settings are assigned before the constructor call, so the client they
            // configure is built with them in place.
            VolcengineTos.ApiKey = "<TOS_API_KEY>";
            VolcengineTos.ApiSecret = "<TOS_API_SECRET>";
            VolcengineTos.Endpoint = "tos-cn-guangzhou.volces.com";
            VolcengineTos.Region = "cn-guangzhou";
            VolcengineTos.BucketName = "goods-image-bucket";
            VolcengineTos.Path = "image/privateGoods";
            _tosInstance = new VolcengineTos();
        }

        /// <summary>
        /// Returns the object's https URL on success, or null when the response is not successful
        /// or any exception is thrown.
        /// </summary>
        public string UploadFile(string base64Str, string name)
        {
            // The key groups uploads by year and two-digit month under the configured path, for
            // example "a.png" uploaded in month 3 becomes "image/privateGoods/<year>/03/a.png".
            var fileName = $"{VolcengineTos.Path}/{DateTime.Now.ToString("yyyy")}/{DateTime.Now.ToString("MM")}/{name}";
            // Strips a data URL prefix so only the payload is decoded, for example
            // "data:image/png;base64,AAAA" becomes "AAAA".
            if (base64Str.StartsWith("data:"))
            {
                var index = base64Str.IndexOf(",");
                base64Str = base64Str.Substring(index + 1);
            }
            try
            {
                // Convert.FromBase64String throws FormatException on invalid input, which the
                // catch below turns into a null return.
                using (Stream input = new MemoryStream(Convert.FromBase64String(base64Str)))
                {
                    var response = _tosInstance.Client.PutObject<TosBaseModel>(VolcengineTos.BucketName, fileName, input, null);
                    if (response.IsSuccessful)
                    {
                        // The URL puts the bucket name in front of the endpoint host, followed by
                        // the same key used for the upload.
                        return $"https://{VolcengineTos.BucketName}.{VolcengineTos.Endpoint}/{fileName}";
                    }
                }
            }
            catch (System.Exception e)
            {
                LogUtil.WriteErrorLog($"上传文件失败{e}");
            }
            return null;
        }
    }
}
