/*
 * Reads category relation rows from the shared common database, either all of them or the first
 * whose TBCatId matches.
 */
using System.Collections.Generic;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{
    public class CategoryRelationsSqLiteHelper
    {
        public CategoryRelationsSqLiteHelper()
        {
            Db = SqLiteHelper.GetCommon();
        }

        private SqLiteHelper Db { get; }
        private readonly string TableName = "CategoryRelations";


        public List<CategoryRelations> ReadFullTable()
        {
            var sql = "select * from " + TableName;
            return Db.Query<CategoryRelations>(sql);
        }

        public CategoryRelations SearchCategoryRelation(int tbCatId)
        {
            // The id is quoted as text, e.g. 123 gives TBCatId = '123'; FindWithQuery returns the
            // first row or null.
            var query = $"select * from {TableName} where TBCatId = '{tbCatId}'";
            return Db.FindWithQuery<CategoryRelations>(query);
        }
    }
}
