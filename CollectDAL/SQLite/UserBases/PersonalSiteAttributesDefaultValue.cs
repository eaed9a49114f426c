using SQLite;

namespace CollectDAL.SQLite.UserBases
{
    /// <summary>
    /// 个人站属性,默认取值
    /// </summary>
    public class PersonalSiteAttributesDefaultValue
    {
        /// <summary>
        /// Helpers treat rows as unique by CategoryId plus AttributeId. Country is not part of that
        /// match, so a second Country with the same pair is skipped on insert.
        /// </summary>
        [PrimaryKey]
        public long? Id { get; set; }
        /// <summary>
        /// 国家
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// 类目
        /// </summary>
        public long CategoryId { get; set; }
        /// <summary>
        /// 属性id
        /// </summary>
        public long AttributeId { get; set; }
        /// <summary>
        /// 属性标签 Id
        /// </summary>
        public long LabelId { get; set; }
        /// <summary>
        /// 属性名
        /// </summary>
        public string Label { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 默认取值 10|全部 20|必填 30|选填 40|不采集 50|手动选择
        /// </summary>
        public int IsReport { get; set; }
    }
}
