/*
 * Reads TaoBao categories from the shared common database: every row, or the row with a given
 * CategoryId.
 */
using System;
using System.Collections.Generic;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{

    /// <summary>
    /// 淘系类目
    /// </summary>
    public class TaoBaoCategoriesSqLiteHelper
    {
        public TaoBaoCategoriesSqLiteHelper()
        {
            Db = SqLiteHelper.GetCommon();
        }

        private SqLiteHelper Db { get; }
        private readonly string TableName = "TaoBaoCategories";


        /// <summary>
        /// 获取所有的类目
        /// </summary>
        /// <returns></returns>
        public List<TaoBaoCategories> ReadFullTable()
        {
            var sql = "select * from " + TableName;
            // Returns an empty list when the table has no rows.
            return Db.Query<TaoBaoCategories>(sql);
        }

        /// <summary>
        /// 根据类目id获取数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public TaoBaoCategories GetTaoBaoCategoryIdData(int categoryId)
        {
            // Kept only when the query throws; no match gets null from FindWithQuery instead.
            var result = new TaoBaoCategories();
            try
            {
                // e.g. 16 gives where CategoryId=16; if several rows share it, the first one
                // returned is used.
                var query = $"select * from {TableName} where CategoryId={categoryId}";
                result = Db.FindWithQuery<TaoBaoCategories>(query);

            }
            catch (Exception e)
            {
            }
            return result;

        }
    }
}
