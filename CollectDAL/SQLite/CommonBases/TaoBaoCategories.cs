/*
 * Row shape for TaoBao categories; lookups match CategoryId, not the long Id key.
 */
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    public class TaoBaoCategories
    {
        [PrimaryKey]
        public long Id { get; set; }
        public string CategoryCode { get; set; }
        public string CategoryName { get; set; }
        public int CategoryId { get; set; }
        public int ParentId { get; set; }
        public int Level { get; set; }
    }
}
