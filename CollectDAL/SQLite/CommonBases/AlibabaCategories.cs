/*
 * Row shape for Alibaba category lookups, holding ids and names for levels one to three, keyed by
 * Id.
 */
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    public class AlibabaCategories
    {
        [PrimaryKey]
        public int? Id { get; set; }
        public int CatId1 { get; set; }
        public int CatId2 { get; set; }
        public int CatId3 { get; set; }
        public string CatName1 { get; set; }
        public string CatName2 { get; set; }
        public string CatName3 { get; set; }
    }
}
