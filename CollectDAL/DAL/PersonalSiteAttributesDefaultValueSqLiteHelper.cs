/*
 * Keeps per-user default attribute values in the user's category database, treating CategoryId
 * with AttributeId as the key that says whether a row already exists. The insert methods look that
 * key up first and add only missing rows; rows already stored stay as they are, and no method here
 * updates them.
 */
using System.Collections.Generic;
using CollectDAL.SQLite.UserBases;

namespace CollectDAL.DAL
{
    public class PersonalSiteAttributesDefaultValueSqLiteHelper
    {
        public PersonalSiteAttributesDefaultValueSqLiteHelper()
        {
            DB = SqLiteHelper.GetUserNameCategory();
        }
        private SqLiteHelper DB { get; }
        private readonly string TableName = "PersonalSiteAttributesDefaultValue";
        /// <summary>
        /// 获取 个人站属性,默认取值表 全部数据
        /// </summary>
        /// <returns></returns>
        public List<PersonalSiteAttributesDefaultValue> ReadFullTable()
        {
            var sql = "select * from " + TableName;
            return DB.Query<PersonalSiteAttributesDefaultValue>(sql);
        }
        /// <summary>
        /// 批量插入不存在的记录
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int InsertOrUpdateAll(List<PersonalSiteAttributesDefaultValue> list)
        {
            var lists = new List<PersonalSiteAttributesDefaultValue>();
            // The lookup sees only stored rows, so two new items with the same key in one list are
            // both queued.
            foreach (var item in list)
            {
                //查询是否存在 如果不存在 新增
                var data = GetSiteCategoryIdData(item.CategoryId, item.AttributeId);
                if (data == null)
                {
                    lists.Add(item);
                }
            }

            var res = 0;
            // One InsertAll call adds the new rows and returns the count added, e.g. 3 items with
            // 1 already stored returns 2.
            if (lists.Count > 0)
            {
                //直接插入新数据
                res = DB.InsertAll(lists);
            }
            else
            {
                // When every item already exists, including an empty list, 1 is returned, not 0.
                res = 1;
            }

            return res;
        }

        /// <summary>
        /// 不存在时插入一条数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public int InsertOrUpdate(PersonalSiteAttributesDefaultValue data)
        {
            var list = GetSiteCategoryIdData(data.CategoryId, data.AttributeId);
            if (list == null)
            {
                return DB.Insert(data);
            }
            // Found rows are not updated; 1 is returned as if inserted.
            return 1;
        }


        /// <summary>
        /// 根据类目id、属性id获取数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="attributeId"></param>
        /// <returns></returns>
        public PersonalSiteAttributesDefaultValue GetSiteCategoryIdData(long categoryId, long attributeId)
        {
            var query = $"select * from {TableName} where CategoryId={categoryId} and AttributeId={attributeId};";
            // First matching row or null; Country is not part of the match.
            return DB.FindWithQuery<PersonalSiteAttributesDefaultValue>(query);
        }



        /// <summary>
        /// 批量插入新数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int InsertAll(List<PersonalSiteAttributesDefaultValue> list)
        {
            return DB.InsertAll(list);
        }
    }
}
