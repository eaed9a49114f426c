/*
 * Row shape for JingXi categories, keyed by a text Id, with ids and names for four levels all
 * stored as strings.
 */
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    public class JingXiCategories
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string CatId1 { get; set; }
        public string CatName1 { get; set; }
        public string CatId2 { get; set; }
        public string CatName2 { get; set; }
        public string CatId3 { get; set; }
        public string CatName3 { get; set; }
        public string CatId4 { get; set; }
        public string CatName4 { get; set; }
    }
}
