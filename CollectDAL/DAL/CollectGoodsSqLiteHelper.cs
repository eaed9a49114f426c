/*
 * Writes collected goods into the per-user database, one object or a whole collection.
 */
using System.Collections;
using System.Collections.Generic;
using CollectDAL.SQLite.UserBases;

namespace CollectDAL.DAL
{
    public class CollectGoodsSqLiteHelper
    {
        private readonly string _tableName = "CollectGoods";
        private SqLiteHelper Db { get; }

        public CollectGoodsSqLiteHelper()
        {
            Db = SqLiteHelper.GetUserName();
        }

        public int InsertAll<T>(T t)
        {
            // A List goes to InsertAll; a single object goes to Insert.
            return t is IEnumerable items ? Db.InsertAll(items) : Db.Insert(t);
        }
    }
}
