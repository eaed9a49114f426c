/*
 * Contract for generic data access: one Initilize call with a database location, then insert,
 * delete and update calls that report success as a bool, and predicate queries that return lists.
 * Both implementations shown treat the Initilize argument as a SQLite file path.
 */
namespace IxsaRio.Model.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    /// <summary>
    /// 对数据库的访问
    /// </summary>
    public interface IDataBaseOptionService
    {
        void Initilize(string userName);

        bool Add<T>(T item) where T : class, new();
        bool AddRange<T>(IEnumerable<T> item) where T : class, new();

        bool Delete<T>(T item) where T : class, new();
        bool DeleteRange<T>(IEnumerable<T> item) where T : class, new();

        bool Update<T>(T item) where T : class, new();

        List<T> Query<T>(Expression<Func<T, bool>> express) where T : new();
    }
}
