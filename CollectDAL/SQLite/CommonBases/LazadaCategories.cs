/*
 * Row shape read from Lazada_Category by CateId; every field is text, including Level and the six
 * numbered CateId fields. No property carries a primary key attribute.
 */
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    public class LazadaCategories
    {
        public string CateId { get; set; }
        public string Level { get; set; }
        public string SonCate { get; set; }
        public string ParentId { get; set; }
        public string CateName { get; set; }
        public string CateUrl { get; set; }
        public string CateId1 { get; set; }
        public string CateId2 { get; set; }
        public string CateId3 { get; set; }
        public string CateId4 { get; set; }
        public string CateId5 { get; set; }
        public string CateId6 { get; set; }
    }
}
