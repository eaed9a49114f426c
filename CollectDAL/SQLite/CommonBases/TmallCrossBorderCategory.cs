/*
 * Row shape for Tmall cross-border categories; ParentId and level are text, matching the string
 * filters in the helper.
 */
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    public class TmallCrossBorderCategory
    {
        [PrimaryKey]
        public int? Id { get; set; }
        public int CatId { get; set; }
        public string CatName { get; set; }
        public string ParentId { get; set; }
        public string level { get; set; }
        public string CreateAt { get; set; }
    }
}
