using SQLite;

namespace CollectDAL.SQLite.UserBases
{
    /// <summary>
    /// 个人站类目关系
    /// </summary>
    public class PersonalSiteCategoryRelation
    {
        /// <summary>
        /// Helpers match existing rows by RelationCategoryId, Country and PlatformId. An update
        /// keeps the stored Id and IsReport, so report status survives a re-save.
        /// </summary>
        [PrimaryKey]
        public long? Id { get; set; }
        /// <summary>
        /// 当前采集网站二级类目ID
        /// </summary>
        public int SiteCategoryId { get; set; }
        /// <summary>
        /// 关联站点二级类目ID
        /// </summary>
        public int RelationCategoryId { get; set; }
        /// <summary>
        /// 当前采集网站二级类目名称
        /// </summary>
        public string SiteCategoryName { get; set; }
        /// <summary>
        /// 关联站点二级类目名称
        /// </summary>
        public string RelationCategoryName { get; set; }
        /// <summary>
        /// 国家/平台 SG | MY
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// 当前采集网站平台编号
        /// </summary>
        public int PlatformId { get; set; }
        /// <summary>
        /// 是否上报 10 未上报 20 上报中 30 上报成功 40 上报失败
        /// </summary>
        public int IsReport { get; set; }
    }
}
