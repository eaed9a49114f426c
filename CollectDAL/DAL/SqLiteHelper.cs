/*
 * Opens SQLite files named after a given name plus .db in the db folder under the application
 * folder, as a sqlite-net connection that stores date-times as ticks. Static getters hand out
 * cached connections: one for the current user, one for that user's categories, one for the common
 * data and one for the last file asked for by name. The user and common getters check their name
 * first and open the file only on the first call.
 */
using System;
using System.IO;
using SQLite;

namespace CollectDAL.DAL
{
    public class SqLiteHelper : SQLiteConnection
    {
        /// <summary>
        /// e.g. Common opens BaseDirectory/db/Common.db; the true argument makes DateTime values
        /// stored as ticks.
        /// </summary>
        public SqLiteHelper(string dbPath = "Common") : base(System.IO.Path.Combine(Path, "db", dbPath + ".db"), true)
        {
        }

        #region 静态属性

        /// <summary>
        /// 程序所在目录
        /// </summary>
        private static readonly string Path = AppDomain.CurrentDomain.BaseDirectory;

        private static SqLiteHelper UserName { get; set; }

        private static SqLiteHelper UserNameCategory { get; set; }//存储类目

        private static SqLiteHelper Common { get; set; }

        private static SqLiteHelper Data { get; set; }

        #endregion

        #region 获取静态对象

        /// <summary>
        /// 根据UserName访问数据库
        /// </summary>
        /// <returns></returns>

        public static SqLiteHelper GetUserName()
        {
            if (string.IsNullOrEmpty(CollectDalGlobal.UserName))
            {
                throw new ArgumentException("UserName不能为空");
            }

            // Once cached, this connection is returned even if CollectDalGlobal.UserName later
            // changes.
            return UserName ?? (UserName = new SqLiteHelper(CollectDalGlobal.UserName));
        }
        /// <summary>
        /// 根据UserName访问存储类目的数据库
        /// </summary>
        /// <returns></returns>

        public static SqLiteHelper GetUserNameCategory()
        {
            try
            {
                if (string.IsNullOrEmpty(CollectDalGlobal.UserName))
                {
                    throw new ArgumentException("UserName不能为空");
                }

                // e.g. user name shop1 opens db/shop1Category.db.
                return UserNameCategory ?? (UserNameCategory = new SqLiteHelper(CollectDalGlobal.UserName + "Category"));
            }
            catch (Exception e)
            {
                // Rethrown as a plain Exception carrying only the message, so callers no longer
                // see the ArgumentException type.
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// 根据CommonUserName访问数据库
        /// </summary>
        /// <returns></returns>
        public static SqLiteHelper GetCommon()
        {
            if (string.IsNullOrEmpty(CollectDalGlobal.CommonDbName))
            {
                throw new ArgumentException("CommonDbPath不能为空");
            }

            // Same caching as GetUserName: a later CommonDbName change is not picked up.
            return Common ?? (Common = new SqLiteHelper(CollectDalGlobal.CommonDbName));
        }

        /// <summary>
        /// 根据指定文件名读取数据库
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static SqLiteHelper GetData(string dbPath)
        {
            // Empty names are refused before any path is built; asking for Data, then Other, then
            // Data opens a new connection on each switch.
            if (string.IsNullOrEmpty(dbPath))
            {
                throw new ArgumentException("dbPath不能为空");
            }

            // Cached for the last file asked for; another file name opens that file instead.
            return Data != null && Data.DatabasePath == System.IO.Path.Combine(Path, "db", dbPath + ".db") ? Data : (Data = new SqLiteHelper(dbPath));
        }




        #endregion

    }
}
