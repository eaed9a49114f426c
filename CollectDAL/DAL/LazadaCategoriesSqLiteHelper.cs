/*
 * Reads the Lazada_Category table in the shared common database, either whole into any mappable
 * type or as one row found by CateId.
 */
using System;
using System.Collections.Generic;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{
    public class LazadaCategoriesSqLiteHelper
    {
        public LazadaCategoriesSqLiteHelper()
        {
            Db = SqLiteHelper.GetCommon();
        }
        protected SqLiteHelper Db { get; }
        protected readonly string TableName = "Lazada_Category";

        public List<T> ReadFullTable<T>(string tableName) where T:new()
        {
            var sql = "select * from " + TableName + ";";
            // Columns map to T's properties by name; T needs a public parameterless constructor
            // for Query.
            return Db.Query<T>(sql);
        }

        public LazadaCategories GetLazadaCatNameById(int catId)
        {
            LazadaCategories result = null;
            try
            {
                var query = $"select * from {TableName} where CateId={catId};";
                result = Db.FindWithQuery<LazadaCategories>(query);
            }
            catch (Exception e)
            {
            }
            // Null when nothing matches or the query throws.
            return result;
        }



    }

}
