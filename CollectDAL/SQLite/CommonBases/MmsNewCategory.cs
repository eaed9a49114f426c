using System;
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    /// <summary>
    /// Category table in the common database file. Lookups match an id against CatId3 or CatId4, so
    /// levels three and four are both found by one query. CreatedAt and UpdatedAt are stored as
    /// ticks because the connection opens with storeDateTimeAsTicks true; null stays null.
    /// </summary>
    public class MmsNewCategory
    {
        /// <summary>
        /// 主键id
        /// </summary>
        [PrimaryKey]
        public int? Id { get; set; }

        /// <summary>
        /// 一级类目Id
        /// </summary>
        public int CatId1 { get; set; }

        /// <summary>
        /// 二级类目id
        /// </summary>
        public int CatId2 { get; set; }

        /// <summary>
        /// 三级类目id
        /// </summary>
        public int CatId3 { get; set; }

        /// <summary>
        /// 四级类目id
        /// </summary>
        public int CatId4 { get; set; }

        /// <summary>
        /// 类目等级,1:一级,2:二级,3三级,4:四级
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 父级类目id
        /// </summary>
        public int ParentId { get; set; }

        /// <summary>
        /// 类目优先级，默认1
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// 类目名称
        /// </summary>
        public string CatName { get; set; }

        /// <summary>
        /// 类目图片
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// 类目描述
        /// </summary>
        public string CatDesc { get; set; }

        /// <summary>
        /// 类目标识图
        /// </summary>
        public string SignImageUrl { get; set; }

        /// <summary>
        /// 类目状态,0:未激活 1:已激活（上线） 2:已放弃（下线） 3:售罄。前台只展示状态为1的店铺
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 类目创建时间(yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public DateTime? CreatedAt { get; set; }

        /// <summary>
        /// 类目更新时间(yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public DateTime? UpdatedAt { get; set; }
    }
}
