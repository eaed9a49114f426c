/*
 * Keeps per-user category relations in the user's category database, matching rows on
 * RelationCategoryId, Country and PlatformId. The upserts look each item up by that key: new items
 * are inserted, and known items take the stored Id and IsReport before an update by primary key,
 * so the upserts keep the stored report status.
 */
using System.Collections.Generic;
using CollectDAL.SQLite.UserBases;

namespace CollectDAL.DAL
{
    public class PersonalSiteCategoryRelationSqLiteHelper
    {
        public PersonalSiteCategoryRelationSqLiteHelper()
        {
            DB = SqLiteHelper.GetUserNameCategory();
        }
        private SqLiteHelper DB { get; }
        private readonly string TableName = "PersonalSiteCategoryRelation";

        /// <summary>
        /// 获取 个人站类目关系 全部数据
        /// </summary>
        /// <returns></returns>
        public List<PersonalSiteCategoryRelation> ReadFullTable()
        {
            var sql = "select * from " + TableName;
            return DB.Query<PersonalSiteCategoryRelation>(sql);
        }
        /// <summary>
        /// 批量插入或更新多条记录
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int InsertOrUpdateAll(List<PersonalSiteCategoryRelation> list)
        {
            var lists = new List<PersonalSiteCategoryRelation>();
            var listsUpdate = new List<PersonalSiteCategoryRelation>();
            // Each item costs one lookup query before anything is written.
            foreach (var item in list)
            {
                //查询是否存在 如果不存在 新增
                var data = GetSiteCategoryIdData(item.RelationCategoryId, item.Country, item.PlatformId);
                if (data == null)
                {
                    lists.Add(item);
                }
                else
                {
                    // Copying the stored Id lets Update find the row; copying IsReport keeps the
                    // stored status over the incoming value.
                    item.Id = data.Id;
                    item.IsReport = data.IsReport;
                    listsUpdate.Add(item);
                }
            }

            // When both lists are filled, the update count replaces the insert count: 2 new and 3
            // existing items return 3. An empty list returns 0.
            var res = 0;
            if (lists.Count > 0)
            {
                //直接插入新数据
                res = DB.InsertAll(lists);
            }
            if (listsUpdate.Count > 0)
            {
                //更新
                res = DB.UpdateAll(listsUpdate);
            }

            return res;
        }

        /// <summary>
        /// 插入或更新一条数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public int InsertOrUpdate(PersonalSiteCategoryRelation data)
        {
            var list = GetSiteCategoryIdData(data.RelationCategoryId, data.Country, data.PlatformId);
            if (list == null)
            {
                return DB.Insert(data);
            }
            // Update matches the row through the copied Id and returns rows changed.
            data.Id = list.Id;
            data.IsReport = list.IsReport;
            return DB.Update(data);
        }


        /// <summary>
        /// 根据类目ID、国家、平台、获取数据
        /// </summary>
        /// <param name="RelationCategoryId"></param>
        /// <param name="Country"></param>
        /// <param name="PlatformId"></param>
        /// <returns></returns>
        public PersonalSiteCategoryRelation GetSiteCategoryIdData(int RelationCategoryId, string Country, int PlatformId)
        {
            // Ids are formatted into the text and Country is bound to ?, e.g. 12, SG, 3 gives
            // RelationCategoryId=12 and PlatformId=3 with SG bound.
            var query = $"select * from {TableName} where RelationCategoryId={RelationCategoryId} and Country=? and PlatformId={PlatformId};";
            return DB.FindWithQuery<PersonalSiteCategoryRelation>(query, Country);
        }

        /// <summary>
        /// 根据国家 获取该国家的数据
        /// </summary>
        /// <param name="Country"></param>
        /// <returns></returns>
        public List<PersonalSiteCategoryRelation> GetCountryData(string Country)
        {
            var sql = "select * from " + TableName + " where Country=?";
            // Country is bound; an unknown country gives an empty list.
            return DB.Query<PersonalSiteCategoryRelation>(sql, Country);
        }



        /// <summary>
        /// 批量插入新数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int InsertAll(List<PersonalSiteCategoryRelation> list)
        {
            // Inserts without the existence check, so it can add rows whose key is already stored.
            return DB.InsertAll(list);
        }

    }

}
