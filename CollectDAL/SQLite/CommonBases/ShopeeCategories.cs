/*
 * Row shape for Shopee categories that GetCategories matches on Country and CategoryId;
 * HasChildren, IsSuppSizechart and IsDelete are stored as plain integers.
 */
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    public class ShopeeCategories
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string Country { get; set; }
        public string Language { get; set; }
        public int CategoryId { get; set; }
        public int ParentId { get; set; }
        public int HasChildren { get; set; }
        public string CategoryName { get; set; }
        public string CategoryCnName { get; set; }
        public int IsSuppSizechart { get; set; }
        public int IsDelete { get; set; }
        public string UpdateTime { get; set; }
    }
}
