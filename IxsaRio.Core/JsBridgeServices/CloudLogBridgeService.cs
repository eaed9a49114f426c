/*
 * Sends web-page error, failure, data and goods-publishing events to the cloud log under fixed
 * category names. It also posts goods, crawl, order and app statistics through a
 * CloudStatisticServices client that OnInitialize creates with the open client id and secret. The
 * log methods only build a message and a JSON note and then call the static uploader. The
 * statistic methods fill a request object, and each one catches any exception and writes its
 * message to the local error log instead of letting it escape.
 */
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.Basic.Utils;
using IxsaRio.Net;
using Infrastructure.Clients.CloudStatistic;
using Infrastructure.Models.Clients.CloudStatisticModel.RequestParamModel;
using Infrastructure.Services.OpenService;
using Infrastructure.Utils;
using Mono.Addins;
using System;

namespace IxsaRio.Core.JsBridgeServices
{
    [Extension(typeof(IJSBridgeService))]
    public class CloudLogBridgeService : BaseJSBridgeService
    {
        /// <summary>
        /// This is null until OnInitialize runs, and every statistic method dereferences it, so
        /// they depend on initialisation having happened first.
        /// </summary>
        private CloudStatisticServices _services;

        protected override void OnInitialize()
        {
            _services = new CloudStatisticServices(new AppConfig()
            {
                ClientId = Basic.NetworkConfig.OpenClientId,
                ClientSecret = Basic.NetworkConfig.OpenClientSecret
            });
            // The client is created before the base initialisation runs.
            base.OnInitialize();
        }

        /// <summary>
        /// upLoadWebError, upLoadWebFail and upLoadWebData pass their arguments straight through
        /// and differ only in the category tag; route defaults to an empty string.
        /// </summary>
        public void upLoadWebError(string message, string noteJson, string route = "")
        {
            CloudLogService.UploadLog("web_error_damai", message, noteJson, route);
        }

        public void upLoadWebFail(string message, string noteJson, string route = "")
        {
            CloudLogService.UploadLog("web_fail_damai", message, noteJson, route);
        }

        public void upLoadWebData(string message, string noteJson, string route = "")
        {
            CloudLogService.UploadLog("web_data_damai", message, noteJson, route);
        }

        public void upLoadWebNewGoodSuccess(string oriGoodId, string goodId, string mallId)
        {
            // The three ids are packed into an anonymous object and serialised, so the note
            // carries oriGoodId, goodId and mallId as named fields.
            var ext = new
            {
                oriGoodId,
                goodId,
                mallId
            }.ToJson();
            CloudLogService.UploadLog("web_good_success_damai", "发布成功", ext, "");
        }

        public void upLoadWebNewGoodFail(string oriGoodId, string goodId, string mallId, string message)
        {
            var ext = new
            {
                oriGoodId,
                goodId,
                mallId
            }.ToJson();
            // The failure reason is appended to the fixed message text, while the ids go into the
            // note as in the success case.
            CloudLogService.UploadLog("web_good_fail_damai", "发布失败:" + message, ext, "");
        }

        /// <summary>
        /// This is async void, so callers cannot await it or observe its completion; a failed
        /// upload is caught below and only its message is logged. Platform values are cast from int
        /// without a range check, so any integer passes through as an enum value. Country is fixed
        /// to "cn".
        /// </summary>
        public async void UploadGoodsStatistic(string platformMallId, int platform, int goodsPlatform, string goodsId, int status, string content = "", int statusCode = 200)
        {
            GoodsStatisticReq req = new GoodsStatisticReq
            {
                PlatformMallId = platformMallId,
                Platform = (Platform)platform,
                GoodsPlatform = (Platform)goodsPlatform,
                GoodsId = goodsId,
                Status = status,
                Content = content,
                StatusCode = statusCode,
                Country = "cn"
            };

            try
            {
                await _services.UploadGoodsStatistic(req);
            }
            catch (Exception ex)
            {
                LogUtil.WriteErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Follows the same pattern as UploadGoodsStatistic, for crawl calls identified by api and
        /// type.
        /// </summary>
        public async void UploadCrawStatistic(int platform, string api, int type, int status, string content = "", int statusCode = 200)
        {
            CrawStatisticReq req = new CrawStatisticReq
            {
                Api = api,
                Platform = (Platform)platform,
                Type = type,
                Status = status,
                Content = content,
                StatusCode = statusCode,
                Country = "cn"
            };

            try
            {
                await _services.UploadCrawStatistic(req);
            }
            catch (Exception ex)
            {
                LogUtil.WriteErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Follows the same pattern again for order calls; only the request type and the service
        /// method differ.
        /// </summary>
        public async void UploadOrderStatistic(int platform, string api, int type, int status, string content = "", int statusCode = 200)
        {
            OrderStatisticReq req = new OrderStatisticReq
            {
                Api = api,
                Platform = (Platform)platform,
                Type = type,
                Status = status,
                Content = content,
                StatusCode = statusCode,
                Country = "cn"
            };

            try
            {
                await _services.UploadOrderStatistic(req);
            }
            catch (Exception ex)
            {
                LogUtil.WriteErrorLog(ex.Message);
            }
        }

        public void UploadAppStatistic(string system, int type, string content, int statusCode)
        {
            // Unlike the three methods above, this one is synchronous, sets no country, and casts
            // statusCode to UploadStatusCode.
            AppStatisticReq req = new AppStatisticReq
            {
                System = system,
                Type = type,
                Content = content,
                StatusCode = (UploadStatusCode)statusCode
            };

            try
            {
                // The call's result is neither awaited nor inspected, so the catch sees only
                // exceptions thrown before the call returns.
                _services.UploadAppStatistic(req);
            }
            catch (Exception ex)
            {
                LogUtil.WriteErrorLog(ex.Message);
            }
        }
    }
}
