/*
 * Creates tables in the per-user category database from the column layout of a given type.
 */
using SQLite;

namespace CollectDAL.DAL
{
    public class InitSqLiteHelper
    {
        public InitSqLiteHelper()
        {
            Db = SqLiteHelper.GetUserNameCategory();
        }

        private SqLiteHelper Db { get; }

        /// <summary>
        /// 创建表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void CreateTable<T>()
        {
            // Adds missing columns when the table already exists.
            Db.CreateTable<T>();
        }
    }
}
