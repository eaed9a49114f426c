/*
 * Generic SQLite data access through SqlSugar for the entity types supplied by SqliteTableManager.
 * Initilize must be called first: it ensures the file's folder exists, opens the client and
 * creates a table for each of those types. Every other method throws if the client was never
 * opened. Add and AddRange stamp DBBaseModel timestamps before inserting. The range methods stop
 * at the first item that fails and return false, but rows already written stay in place.
 */
using IxsaRio.Basic.Utils;
using IxsaRio.Model.DBModels;
using IxsaRio.Model.Extensions;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace IxsaRio.Model.Services
{
    /// <summary>
    /// 服务类，加载数据
    /// </summary>
    public class DataBaseOptionServiceService : IDataBaseOptionService
    {
        public void Initilize(string dataBasePath)
        {
            this.dbPath = dataBasePath;

            // The parent folder is created only when the file is missing, so the database file can
            // then be created inside it.
            if (!File.Exists(dbPath))
            {
                var dir = Directory.GetParent(dbPath);
                if (!dir.Exists)
                {
                    dir.Create();
                }
            }

            this.dbContext = new SqlSugarClient(new ConnectionConfig()
            {
                ConnectionString = $"DataSource={dbPath}",
                DbType = SqlSugar.DbType.Sqlite,
                IsAutoCloseConnection = true,
                InitKeyType = InitKeyType.Attribute
            });
            this.CreateTables();
        }

        /// <summary>
        /// 创建数据库
        /// </summary>
        private void CreateTables()
        {
            // The add-in instances are used only for their runtime types, which become the table
            // classes passed to InitTables.
            var tables = SqliteTableManager.Instance.GetTableModels().Select(n => n.GetType()).ToList();
            this.dbContext.CodeFirst.InitTables(tables.ToArray());
        }

        SqlSugarClient dbContext;
        private string dbPath;

        public bool Add<T>(T item) where T : class, new()
        {
            if (this.dbContext == null)
                throw new Exception("链接没有初始化，请先初始化链接.");
            this.SetUpdateTime(item, true);
            // Counts as success when at least one row was written.
            return this.dbContext.Insertable<T>(item).ExecuteCommand() >= 1;
        }

        public bool AddRange<T>(IEnumerable<T> items) where T : class, new()
        {
            if (this.dbContext == null)
                throw new Exception("链接没有初始化，请先初始化链接.");
            // A null or empty sequence returns false, because nothing was inserted.
            var ret = false;
            if (items != null)
            {
                foreach (var item in items)
                {
                    // Add stamps the item again with isSetCreateTime true, so every inserted row
                    // ends with CreateTime equal to UpdateTime.
                    this.SetUpdateTime(item);
                    ret = this.Add(item);
                    if (!ret)
                        return ret;
                }
            }
            return ret;
        }

        public bool Delete<T>(T item) where T : class, new()
        {
            if (dbContext == null)
                throw new Exception("链接没有初始化，请先初始化链接.");
            // Deletes the row matching the item, and reports success only when at least one row
            // was removed.
            return this.dbContext.Deleteable<T>(item).ExecuteCommand() >= 1;
        }

        public bool DeleteRange<T>(IEnumerable<T> items) where T : class, new()
        {
            if (dbContext == null)
                throw new Exception("链接没有初始化，请先初始化链接.");
            // A null or empty sequence returns false, as with AddRange.
            var ret = false;
            if (items != null)
            {
                foreach (var item in items)
                {
                    ret = this.Delete(item);
                    if (!ret)
                        return false;
                }
            }
            return ret;
        }

        public List<T> Query<T>(Expression<Func<T, bool>> express) where T : new()
        {
            if (dbContext == null)
                throw new Exception("链接没有初始化，请先初始化链接.");
            return this.dbContext.Queryable<T>().Where(express).ToList();
        }

        public bool Update<T>(T item) where T : class, new()
        {
            if (dbContext == null)
                throw new Exception("链接没有初始化，请先初始化链接.");
            // Succeeds only when at least one row was updated; this method sets no timestamps.
            return this.dbContext.Updateable<T>(item).ExecuteCommand() >= 1;
        }

        /// <summary>
        /// 设置数据的更新时间
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="item">实例</param>
        /// <param name="isSetCreateTime">是否设置创建时间</param>
        private void SetUpdateTime<T>(T item, bool isSetCreateTime = false) where T : class
        {
            // Items that are not DBBaseModel are left unchanged.
            var updateItem = item as DBBaseModel;
            if (updateItem != null)
            {
                // A single stamp is shared, so a new row's CreateTime and UpdateTime are equal.
                var timeStamp = DateTimeExtend.GetTimestamp(DateTime.Now, false);
                updateItem.UpdateTime = timeStamp;
                if (isSetCreateTime)
                {
                    updateItem.CreateTime = timeStamp;
                }
            }
        }
    }
}
