/*
 * Exposes goods-collection operations as a bridge service that returns JSON strings. OnInitialize
 * copies the user id, encrypted client credentials, app code and a timeout into the static
 * CollectGlobal state that the collect services read. Most query methods pick a factory-created
 * service by an integer platform code, run it, and serialize the result. Most failures come back
 * as a CollectGoodsRootModel with Code 201 and the exception message, and several are also sent to
 * the cloud log. callFunction lets callers run any public method of CollectCommonService by name,
 * with string arguments converted to the method's parameter types.
 */
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions;
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.Basic.Utils;
using IxsaRio.Model.Services;
using IxsaRio.Net;
using Collect.Constants;
using Collect.Factory;
using Collect.Models.Common.GlobalModels;
using Collect.Models.Requests;
using Collect.Services;
using Collect.Utils;
using Collect.Utils.Singleton;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace IxsaRio.CommonModule.Extension
{
    [Mono.Addins.Extension(typeof(IJSBridgeService))]
    public class CollectBridgeService : BaseJSBridgeService
    {
        /// <summary>
        /// Resolved from the IoC container on every access and not cached.
        /// </summary>
        private IAppConfigService configService { get => IoC.Get<IAppConfigService>(); }
        private IGlobalConfigService globalConfigService { get => IoC.Get<IGlobalConfigService>(); }

        /// <summary>
        /// Must run before any query so that CollectGlobal holds the user id and credentials.
        /// </summary>
        protected override void OnInitialize()
        {
            CollectGlobal.Muid = globalConfigService.UserInfo.muid.ToString();
            CollectGlobal.ClientIdEncrypt = SafeHelper.AesEncrypt(NetworkConfig.ClientId);
            CollectGlobal.ClientSecretEncrypt = SafeHelper.AesEncrypt(NetworkConfig.Secret);

            CollectGlobal.AppCode = configService.AppCode;
            CollectGlobal.TimeOut = 60000;
        }

        /// <summary>
        /// Errors are returned as a Code 201 model but, unlike the keyword and mix-detail queries,
        /// are not sent to the cloud log.
        /// </summary>
        public async Task<string> QueryImageByAliMaMa(InfiniteAlimamaByImageReq req)
        {
            try
            {
                var result = await Singleton<ImageCollectFactory>.Instance.Create(ImageCollectServiceType.InfiniteAlimamaImageService).SearchGoodsAsync(req);
                return result.ToJson();
            }
            catch (Exception ex)
            {
                return new CollectGoodsRootModel { Code = 201, Msg = ex.Message }.ToJson();
            }
        }

        /// <summary>
        /// The platform code selects both the request type for the JSON arguments and the service
        /// that runs the search. For example, platform 3 deserializes into
        /// InfiniteTbLoginWebByKeywordReq and runs InfiniteTaoBaoGoodsService, and an unknown code
        /// such as 99 falls back to the base request type and the Pdd service.
        /// </summary>
        public async Task<string> QuerySpuByKeyworld(int platform, string queryArgsJson)
        {
            try
            {
                var keywordArgsType = GetKeywordArgsType(platform);
                var serviceType = GetServiceType(platform);
                // The as cast yields null if the deserialized object is not a
                // SearchGoodsByKeywordReq.
                var queryArgs = JsonConvert.DeserializeObject(queryArgsJson, keywordArgsType) as SearchGoodsByKeywordReq;
                var result = await Singleton<InfiniteServiceFactory>.Instance.Create(serviceType).SearchGoodsAsync(queryArgs);
                return result.ToJson();
            }
            catch (Exception ex)
            {
                CloudLogService.UploadLog("client_collect_fail_damai", "queryspubykeyworld", ex.ToJson());
                return new CollectGoodsRootModel { Code = 201, Msg = ex.Message }.ToJson();
            }
        }
        /// <summary>
        /// Has no try/catch, so exceptions reach the caller instead of becoming a Code 201 result.
        /// </summary>
        public async Task<string> QueryDetailById(int platform, string goodsId)
        {
            var result = await new CollectCommonService().GetGoodsGoodsDataById(platform, goodsId);
            return result.ToJson() ;
        }

        public async Task<string> QueryMixDetailById(int platform, string goodsId)
        {
            try
            {
                var result = await new CollectCommonService().GetGoodsMixDataByGoodsIdAsync(platform, new CollectGoodLinkModel { GoodsId = goodsId });
                return result.ToJson();
            }
            catch (Exception ex)
            {
                CloudLogService.UploadLog("client_collect_fail_damai", "querydetailbyid", ex.ToJson());
                return new CollectGoodsRootModel { Code = 201, Msg = ex.Message }.ToJson();
            }
        }

        /// <summary>
        /// Each string argument is converted to the type of the parameter at the same position.
        /// Strings and value types go through Convert.ChangeType, so "8" becomes int 8, and classes
        /// or interfaces are deserialized from JSON. An unknown name, an overloaded name, or an
        /// argument count that differs from the parameter count all throw and end in the Code 201
        /// result.
        /// </summary>
        public async Task<string> callFunction(string functionName, params string[] args)
        {
            try
            {
                var type = typeof(CollectCommonService);
                var paramsArr = new object[args.Length];
                var method = type.GetMethod(functionName);
                var paramters = method.GetParameters();

                for (int i = 0; i < args.Length; i++)
                {
                    var arg = args[i];
                    object convertObj;

                    var targetType = paramters[i].ParameterType;
                    if (targetType == typeof(string) || (!targetType.IsInterface && !targetType.IsClass))
                    {
                        convertObj = Convert.ChangeType(arg, targetType);
                    }
                    else
                    {
                        convertObj = JsonConvert.DeserializeObject(args[i], targetType);
                    }
                    paramsArr[i] = convertObj;
                }

                var instance = new CollectCommonService();
                var result = method.Invoke(instance, paramsArr);
                // The method's return type is only known at run time, so an async result is
                // awaited and its Result property is read by reflection. If no Result property is
                // found, the ?. leaves result null.
                if (result is Task task)
                {
                    await task;
                    result = task.GetType().GetProperty("Result")?.GetValue(task);
                }
                return result.ToJson();
            }
            catch (Exception e)
            {
                CloudLogService.UploadLog("client_collect_fail_damai", "collectcallFunction", e.ToJson());
                return new CollectGoodsRootModel
                {
                    Code = 201,
                    Msg = e.Message
                }.ToJson();
            }
        }

        /// <summary>
        /// Passes the link straight to CollectUtil with no error handling.
        /// </summary>
        public async Task<MallInformationModel> getMallByLink(string link)
        {
            return await CollectUtil.GetMallByLink(link);
        }
        
        /// <summary>
        /// Codes 2 and 3 share the Taobao service, and 4 and 10 share the JD service. Any unlisted
        /// code falls back to Pdd. This switch must stay in step with GetKeywordArgsType, so each
        /// code's request type matches the service it selects.
        /// </summary>
        private ServiceType GetServiceType(int platform)
        {
            switch (platform)
            {
                case 1:
                    return ServiceType.InfinitePddGoodsService;
                case 2:
                case 3:
                    return ServiceType.InfiniteTaoBaoGoodsService;
                case 4:
                case 10:
                    return ServiceType.InfiniteJDLoginServiceService;
                case 8:
                    return ServiceType.InfiniteAliBaBaGoodsService;
                case 14:
                    return ServiceType.InfiniteDouyinGoodsService;
                case 200:
                    return ServiceType.InfiniteTBTJGoodsService;
                default:
                    return ServiceType.InfinitePddGoodsService;
            }
        }

        /// <summary>
        /// Mirrors GetServiceType case for case, except that unlisted codes get the base
        /// SearchGoodsByKeywordReq rather than a Pdd request.
        /// </summary>
        private Type GetKeywordArgsType(int platform)
        {
            switch (platform)
            {
                case 1:
                    return typeof(InfinitePddByKeywordReq);
                case 2:
                case 3:
                    return typeof(InfiniteTbLoginWebByKeywordReq);
                case 4:
                case 10:
                    return typeof(InfiniteJxByKeywordReq);
                case 14:
                    return typeof(InfiniteDouYinByKeywordReq);
                case 8:
                    return typeof(InfiniteAliBaBaByKeywordReq);
                case 200:
                    return typeof(InfiniteTbTjByKeywordReq);
                default:
                    return typeof(SearchGoodsByKeywordReq);
            }
        }
    }
}
