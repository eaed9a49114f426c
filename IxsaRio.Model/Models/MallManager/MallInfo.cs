/*
 * Shop record read from snake_case JSON, plus an address object built from the address_info text.
 * Only address_info takes part in JSON, because AddressInfo is JsonIgnore'd. After loading,
 * InitlizeAddress has to be called to fill AddressInfo from that text.
 */
using IxsaRio.Basic.Utils;
using IxsaRio.Model.Models;
using Infrastructure.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;

namespace IxsaRio.Model.Models.MallManager
{
    public class MallInfo
    {
        public int id { get; set; }

        //商家公司
        public string company_name { get; set; } = "";

        //平台商铺Id
        public string platform_mall_id { get; set; } = "";

        //卖家ID
        public string platform_seller_id { get; set; } = "";

        //商铺名称
        public string platform_mall_name { get; set; } = "";

        //登录账号
        public string login_account { get; set; } = "";

        //登录密码
        public string login_password { get; set; } = "";

        //过期时间
        public string expired_at { get; set; }

        //过期状态
        public int is_expired { get; set; }

        public List<Cookie> web_login_info { get; set; }

        public string address_info { get; set; }

        /// <summary>
        /// Starts as an empty MallAddress, which remains when address_info is empty or fails to
        /// parse.
        /// </summary>
        [JsonIgnore]
        public MallAddress AddressInfo { get; set; } = new MallAddress();

        public List<int> tags { get; set; }

        public bool isLogined { get; set; }

        public void InitlizeAddress()
        {
            try
            {
                // Null or empty text skips parsing; a parse exception is caught, and AddressInfo
                // then keeps its previous value.
                if (!string.IsNullOrEmpty(address_info))
                {
                    AddressInfo = JsonConvert.DeserializeObject<MallAddress>(address_info);
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Fields are bound to the address_info JSON by property name only, since no JsonProperty
    /// attributes rename them.
    /// </summary>
    public class MallAddress
    {
        public string Street { get; set; }
        public string ZipCode { get; set; }
        public string sender_city { get; set; }
        public string sender_name { get; set; }
        public string sender_county { get; set; }
        public string sender_mobile { get; set; }
        public string sender_address { get; set; }
        public string sender_province { get; set; }
    }
}
