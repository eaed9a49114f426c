/*
 * Looks up one Alibaba category row by its third-level id in the shared common database.
 */
using System;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{
    public class AlibabaCategorySqLiteHelper
    {
        public AlibabaCategorySqLiteHelper()
        {
            Db = SqLiteHelper.GetCommon();
        }
        protected SqLiteHelper Db { get; }

        protected readonly string TableName = "AlibabaCategoryTable";


        public AlibabaCategories GetAlibabaCatNameById(int alibabaCatId)
        {
            AlibabaCategories result = null;
            try
            {
                // The id is formatted into the text, e.g. 501 gives where CatId3=501;.
                var query = $"select * from {TableName} where CatId3={alibabaCatId};";
                result = Db.FindWithQuery<AlibabaCategories>(query);
            }
            catch (Exception e)
            {
            }

            // Null when no row matches or when the query throws, since the catch leaves result
            // unchanged.
            return result;
        }
    }

}
