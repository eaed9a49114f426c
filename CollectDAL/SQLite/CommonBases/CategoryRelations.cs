/*
 * Row shape for category relation lookups, pairing CatId with CatRelId and keeping timestamps as
 * text.
 */
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    public class CategoryRelations
    {

        [PrimaryKey]
        public int? Id { get; set; }
        public int CatId { get; set; }
        public int CatRelId { get; set; }
        public string CreatedAt { get; set; }
        public string UpdatedAt { get; set; }
        public string RelationType { get; set; }
    }
}
