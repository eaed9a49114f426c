/*
 * Row shape for address regions keyed by Id; RegionType is what GetRegionTypeList filters on.
 */
using System;
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    public class PDDAddresses
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string ParentId { get; set; }
        public string RegionId { get; set; }
        public string RegionType { get; set; }
        public string RegionName { get; set; }
        /// <summary>
        /// Stored as ticks by the helper's connection setting.
        /// </summary>
        public DateTime CreateAt { get; set; }
        public DateTime UpdateAt { get; set; }
    }
}
