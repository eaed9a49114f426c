/*
 * Query-only access to an existing SQLite database, such as one holding the tb_address region
 * rows. Initilize opens a client on the given path, and Query runs predicate queries. Every write
 * method throws NotImplementedException. Unlike DataBaseOptionServiceService, Initilize creates no
 * folder and no tables, so the queried tables must already exist in the file.
 */
using IxsaRio.Model.Models;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace IxsaRio.Model.Services
{
    /// <summary>
    /// 区域相关
    /// </summary>
    public class TbAddressDataBaseOptionService : ITbAddressDataBaseOptionService, IDataBaseOptionService
    {
        public void Initilize(string userName)
        {
            // The userName argument is used directly as the SQLite data source path.
            this.dbContext = new SqlSugarClient(new ConnectionConfig()
            {
                ConnectionString = $"DataSource={userName}",
                DbType = SqlSugar.DbType.Sqlite,
                IsAutoCloseConnection = true,
                InitKeyType = InitKeyType.Attribute
            });
        }

        SqlSugarClient dbContext;
        private string dbPath;

        public bool Add<T>(T item) where T : class, new()
        {
            throw new NotImplementedException();
        }

        public bool AddRange<T>(IEnumerable<T> item) where T : class, new()
        {
            throw new NotImplementedException();
        }

        public bool Delete<T>(T item) where T : class, new()
        {
            throw new NotImplementedException();
        }

        public bool DeleteRange<T>(IEnumerable<T> item) where T : class, new()
        {
            throw new NotImplementedException();
        }

        public bool Update<T>(T item) where T : class, new()
        {
            throw new NotImplementedException();
        }

        public List<T> Query<T>(Expression<Func<T, bool>> express) where T : new()
        {
            // Query before Initilize throws, because the client is still null.
            if (this.dbContext == null)
                throw new Exception("链接没有初始化，请先初始化链接.");
            return this.dbContext.Queryable<T>().Where(express).ToList();
        }
    }
}
