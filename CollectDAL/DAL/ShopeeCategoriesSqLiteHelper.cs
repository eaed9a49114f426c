/*
 * Reads Shopee categories from the shared common database: all rows, or the row for one country
 * and category id.
 */
using System;
using System.Collections.Generic;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{

    /// <summary>
    /// 虾皮类目
    /// </summary>
    public class ShopeeCategoriesSqLiteHelper
    {
        public ShopeeCategoriesSqLiteHelper()
        {
            Db = SqLiteHelper.GetCommon();
        }

        private SqLiteHelper Db { get; }
        private readonly string TableName = "ShopeeCategories";


        /// <summary>
        /// 获取所有的类目
        /// </summary>
        /// <returns></returns>
        public List<ShopeeCategories> ReadFullTable()
        {
            var sql = "select * from " + TableName;
            return Db.Query<ShopeeCategories>(sql);
        }

        /// <summary>
        /// 根据虾皮类目国家和类目id获取数据
        /// </summary>
        ///  <param name="country">平台</param>
        /// <param name="categoryId">虾皮类目Id</param>
        /// <returns></returns>
        public ShopeeCategories GetCategories(string country, int categoryId)
        {
            // This empty object is kept only if the query throws; a query with no match replaces
            // it with null.
            var result = new ShopeeCategories();
            try
            {
                // Country is bound to ? while categoryId is formatted into the text, e.g. SG and
                // 100 gives CategoryId=100 with SG bound.
                var query = $"select * from {TableName} where Country=? and CategoryId={categoryId};";
                result = Db.FindWithQuery<ShopeeCategories>(query, country);
            }
            catch (Exception e)
            {
            }
            return result;
        }
    }
}
