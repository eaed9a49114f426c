/*
 * Row shape for one collected item in the per-user database; Price and Sales are text while
 * MinPrice and MaxPrice are numbers.
 */
using SQLite;

namespace CollectDAL.SQLite.UserBases
{
    public class CollectGoods
    {
        [PrimaryKey]
        public long? Id { get; set; }
        public string GoodsId { get; set; }
        public string Url { get; set; }
        public string Origin { get; set; }
        public string Sales { get; set; }
        public string Price { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// Platform, Status and CategoryId are stored as 64-bit integers.
        /// </summary>
        public long Platform { get; set; }
        public long Status { get; set; }
        public long CategoryId { get; set; }
        public double MinPrice { get; set; }
        public double MaxPrice { get; set; }
        public long OriginCategoryId { get; set; }
        public string OriginCategoryName { get; set; }
    }
}
