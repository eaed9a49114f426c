/*
 * Reads JingXi categories from the shared common database: the whole table, or one row found by
 * its third-level id.
 */
using System;
using System.Collections.Generic;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{
    public class JingXiCategoriesSqLiteHelper
    {
        public JingXiCategoriesSqLiteHelper()
        {
            Db = SqLiteHelper.GetCommon();
        }

        private SqLiteHelper Db { get; }
        private readonly string TableName = "JingXiCategories";


        public List<JingXiCategories> ReadFullTable()
        {
            var sql = "select * from " + TableName;
            return Db.Query<JingXiCategories>(sql);
        }
        public JingXiCategories GetJingXiNameById(int catId)
        {
            JingXiCategories result = null;
            try
            {
                // The id is formatted into the text, e.g. 42 gives where CatId3=42;.
                var query = $"select * from {TableName} where CatId3={catId};";
                result = Db.FindWithQuery<JingXiCategories>(query);
            }
            catch (Exception e)
            {
            }
            // Null when no row matches or the query throws.
            return result;
        }
    }
}
