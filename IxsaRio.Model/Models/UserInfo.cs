/*
 * User profile mapped from JSON keys that differ from the property names; for example, "uuid"
 * fills child_id and "expire_time" fills expiredAt. avatar and isMain are JsonIgnore'd, so they
 * are set only in code. RoleType and PluginBindIds start as empty lists, and TbCacheDays defaults
 * to 5.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxsaRio.Model.Models
{
    public class UserInfo
    {
        private string _expiredAt;

        [JsonProperty("uuid")]
        public int child_id { get; set; }

        [JsonProperty("muid")]
        public int muid { get; set; }

        [JsonProperty("muserRole")]
        public int MuserRole { get; set; }

        [JsonProperty("user_create_time")]
        public string UserCreateTime { get; set; }

        [JsonProperty("username")]
        public string userName { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        [JsonProperty("expire_time")]
        public string expiredAt
        {
            get { return _expiredAt; }
            set
            {
                DateTime dt;
                // A failed TryParse leaves dt as DateTime.MinValue, so null or unparseable input
                // is stored as "0001-01-01". A value with a time part keeps only year, month and
                // day.
                DateTime.TryParse(value, out dt);
                _expiredAt = dt.ToString("yyyy-MM-dd");
            }
        }

        [JsonProperty("service_name")]
        public string serviceFlagName { get; set; }

        [JsonIgnore]
        public string avatar { get; set; }

        [JsonIgnore]
        public bool isMain { get; set; }

        [JsonProperty("roleType")]
        public List<int> RoleType { get; set; } = new List<int>();

        [JsonProperty("plugin_bind_ids")]
        public List<string> PluginBindIds { get; set; } = new List<string>();

        [JsonProperty("tbCacheDays")]
        public int TbCacheDays { get; set; } = 5;
    }
}
