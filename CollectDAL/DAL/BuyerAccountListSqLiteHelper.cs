/*
 * Reads and changes rows of the BuyerAccountList table through a connection this helper opens
 * itself, not the shared cached one. Lookups can filter on Type, and updates and deletes address
 * one row by its numeric Id.
 */
using System.Collections.Generic;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{
    public class BuyerAccountListSqLiteHelper
    {
        private readonly string _tableName = "BuyerAccountList";
        private SqLiteHelper SqLiteHelper { get; }

        public BuyerAccountListSqLiteHelper()
        {
            // The default argument opens db/Common.db under the app folder directly, so
            // CollectDalGlobal.CommonDbName has no effect here.
            SqLiteHelper = new SqLiteHelper();
        }

        public List<BuyerAccountList> ReadFullTable()
        {
            var sql = "select * from " + _tableName;
            return SqLiteHelper.Query<BuyerAccountList>(sql);
        }

        public List<BuyerAccountList> ReadTypeData(string type)
        {
            var sql = "select * from " + _tableName + " where Type=?";
            // type is bound to the ? placeholder; no match gives an empty list.
            return SqLiteHelper.Query<BuyerAccountList>(sql, type);
        }
        /// <summary>
        /// 更新采集账号token
        /// </summary>
        /// <param name="id"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public int UpdateStatus(long id, string token)
        {
            var sql = $"update {_tableName} set Token=? where Id={id}";
            // Returns rows changed: 1 when the Id exists, 0 otherwise.
            return SqLiteHelper.Execute(sql, token);
        }
        public int UpdateStatus(long id, string loginStatus, string collectionStatus)
        {
            var sql = $"update {_tableName} set LoginStatus=?, CollectionStatus=? where Id={id}";
            return SqLiteHelper.Execute(sql, loginStatus, collectionStatus);
        }
        public int InsertBuyList<T>(T obj)
        {
            // Insert picks the table from the object's type, not from _tableName.
            return SqLiteHelper.Insert(obj);
        }
        /// <summary>
        /// 删除采集账号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(long id)
        {
            var sql = $"delete from {_tableName} where Id={id}";
            // Returns 0 when no row has this Id.
            return SqLiteHelper.Execute(sql);
        }
    }
}
