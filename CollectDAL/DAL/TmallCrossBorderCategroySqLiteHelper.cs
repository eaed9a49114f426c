/*
 * Reads Tmall cross-border categories from the shared common database, either all rows or one row
 * found by category id with optional parent and level filters.
 */
using System;
using System.Collections.Generic;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{
    /// <summary>
    /// 天猫国际类目
    /// </summary>
    public class TmallCrossBorderCategroySqLiteHelper
    {
        private SqLiteHelper Db { get; }

        private readonly string TableName = "TmallCrossBorderCategory";


        public TmallCrossBorderCategroySqLiteHelper()
        {
            Db = SqLiteHelper.GetCommon();
        }


        /// <summary>
        /// 获取所有的类目
        /// </summary>
        /// <returns></returns>
        public List<TmallCrossBorderCategory> ReadFullTable()
        {
            var sql = "select * from " + TableName;
            return Db.Query<TmallCrossBorderCategory>(sql);
        }

        public TmallCrossBorderCategory GetTmallCrossBorderCategroyData(string categoryId ,string parentCateId="",string level="")
        {
            // Returned unchanged only when the query throws; no match gives null.
            var result = new TmallCrossBorderCategory();
            try
            {
                var query =$"select * from {TableName} where CatId=?";
                var args = new List<object> { categoryId };

                // Empty or null filters are left out of the where clause.
                if (!string.IsNullOrEmpty(parentCateId))
                {
                    query +=" and ParentId = ?";
                    args.Add(parentCateId);
                }

                if (!string.IsNullOrEmpty(level))
                {
                    query += " and level = ?";
                    args.Add(level);
                }
                // e.g. categoryId 5, parent 2 and an empty level run where CatId=? and ParentId =
                // ? with 5 and 2 bound, then take the first row.
                result = Db.FindWithQuery<TmallCrossBorderCategory>(query, args.ToArray());

            }
            catch (Exception e)
            {
            }
            return result;
        }
    }
}
