/*
 * Maps rows of the tb_address table to properties, naming each snake_case column explicitly.
 */
using SqlSugar;
using System;

namespace IxsaRio.Model.DBModels
{
    /// <summary>
    /// Each row is one region: RegionId identifies it and ParentId, held as a string, points to the
    /// row of the region above it. The class neither implements ITable nor carries the Extension
    /// attribute used by the other table models.
    /// </summary>
    [SugarTable("tb_address")]
    public class TbAddressModel
    {
        /// <summary>
        /// Identity key; it has no ColumnName, so the column name is the property name itself.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int id { get; set; }

        /// <summary>
        /// 上级ID
        /// </summary>
        [SugarColumn(ColumnName = "parent_id")]
        public string ParentId { get; set; }
        /// <summary>
        /// 区域ID
        /// </summary>
        [SugarColumn(ColumnName = "region_id")]
        public string RegionId { get; set; }
        /// <summary>
        /// 区域类型
        /// </summary>
        [SugarColumn(ColumnName = "region_type")]
        public string RegionType { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        [SugarColumn(ColumnName = "region_name")]
        public string RegionName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [SugarColumn(ColumnName = "created_at")]
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [SugarColumn(ColumnName = "updated_at")]
        public DateTime UpdatedAt { get; set; }
    }
}
