/*
 * Stand-in for the SqlSugar ORM, which the package registry does not serve. Only the members the
 * program calls, handed on to sqlite-net-pcl: tables are named by [SugarTable] (else the class),
 * columns by [SugarColumn(ColumnName)] (else the property); IsIgnore leaves a property out,
 * IsPrimaryKey/IsIdentity make the row key. The Where lambdas the code uses (member == value,
 * joined with &&) become SQL with parameters. Each command opens and closes its own connection.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace SqlSugar
{
    public enum DbType
    {
        Sqlite
    }

    public enum InitKeyType
    {
        Attribute
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTable : Attribute
    {
        public SugarTable(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public string ColumnName { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsNullable { get; set; }
        public bool IsIgnore { get; set; }
    }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
        public bool IsAutoCloseConnection { get; set; }
        public InitKeyType InitKeyType { get; set; }
    }

    public interface ICodeFirst
    {
        void InitTables(params Type[] entityTypes);
    }

    public interface ISugarQueryable<T>
    {
        ISugarQueryable<T> Where(Expression<Func<T, bool>> expression);
        List<T> ToList();
        T First();
    }

    public interface IInsertable<T>
    {
        int ExecuteCommand();
    }

    public interface IUpdateable<T>
    {
        int ExecuteCommand();
    }

    public interface IDeleteable<T>
    {
        IDeleteable<T> Where(Expression<Func<T, bool>> expression);
        int ExecuteCommand();
    }

    public class SqlSugarClient : ICodeFirst
    {
        private readonly string _path;

        public SqlSugarClient(ConnectionConfig config)
        {
            _path = config.ConnectionString.Substring(config.ConnectionString.IndexOf('=') + 1).Trim();
        }

        public ICodeFirst CodeFirst => this;

        public void InitTables(params Type[] entityTypes)
        {
            foreach (var type in entityTypes)
            {
                var map = Map.Of(type);
                var columns = map.Columns.Select(c => $"\"{c.Name}\" {c.SqlType}" + (c.IsKey ? " PRIMARY KEY" + (c.IsIdentity ? " AUTOINCREMENT" : "") : ""));
                Execute($"CREATE TABLE IF NOT EXISTS \"{map.Table}\" ({string.Join(", ", columns)})");
            }
        }

        public ISugarQueryable<T> Queryable<T>() => new Command<T>(this, default(T));

        public IInsertable<T> Insertable<T>(T insertObj) where T : class, new() => new Command<T>(this, insertObj);

        public IUpdateable<T> Updateable<T>(T updateObj) where T : class, new() => new Command<T>(this, updateObj);

        public IDeleteable<T> Deleteable<T>() where T : class, new() => new Command<T>(this, null);

        public IDeleteable<T> Deleteable<T>(T deleteObj) where T : class, new() => new Command<T>(this, deleteObj);

        internal int Execute(string sql, params object[] args)
        {
            using (var connection = new SQLiteConnection(_path, false))
            {
                return connection.Execute(sql, args);
            }
        }

        internal List<T> Query<T>(string sql, object[] args)
        {
            using (var connection = new SQLiteConnection(_path, false))
            {
                return connection.Query(new TableMapping(typeof(T)), sql, args).Cast<T>().ToList();
            }
        }

        /// <summary>
        /// One command over a table: a query or delete narrowed by Where, or an insert, update or
        /// delete of one row.
        /// </summary>
        private class Command<T> : ISugarQueryable<T>, IInsertable<T>, IUpdateable<T>, IDeleteable<T>
        {
            private readonly SqlSugarClient _client;
            private readonly T _row;
            private readonly Map _map = Map.Of(typeof(T));
            private readonly List<string> _conditions = new List<string>();
            private readonly List<object> _args = new List<object>();
            private bool _isDelete;

            public Command(SqlSugarClient client, T row)
            {
                _client = client;
                _row = row;
            }

            public ISugarQueryable<T> Where(Expression<Func<T, bool>> expression)
            {
                _conditions.Add(Condition(expression.Body));
                return this;
            }

            IDeleteable<T> IDeleteable<T>.Where(Expression<Func<T, bool>> expression)
            {
                Where(expression);
                return this;
            }

            public List<T> ToList()
            {
                var columns = string.Join(", ", _map.Columns.Select(c => $"\"{c.Name}\" AS \"{c.Property.Name}\""));
                return _client.Query<T>($"SELECT {columns} FROM \"{_map.Table}\"{WhereClause()}", _args.ToArray());
            }

            public T First() => ToList().FirstOrDefault();

            int IInsertable<T>.ExecuteCommand()
            {
                var columns = _map.Columns.Where(c => !c.IsIdentity).ToList();
                var names = string.Join(", ", columns.Select(c => $"\"{c.Name}\""));
                var marks = string.Join(", ", columns.Select(c => "?"));
                return _client.Execute($"INSERT INTO \"{_map.Table}\" ({names}) VALUES ({marks})", columns.Select(c => c.Property.GetValue(_row)).ToArray());
            }

            int IUpdateable<T>.ExecuteCommand()
            {
                var columns = _map.Columns.Where(c => !c.IsKey).ToList();
                var sets = string.Join(", ", columns.Select(c => $"\"{c.Name}\" = ?"));
                var args = columns.Select(c => c.Property.GetValue(_row)).Concat(KeyArgs()).ToArray();
                return _client.Execute($"UPDATE \"{_map.Table}\" SET {sets}{KeyClause()}", args);
            }

            int IDeleteable<T>.ExecuteCommand()
            {
                if (_row != null)
                    return _client.Execute($"DELETE FROM \"{_map.Table}\"{KeyClause()}", KeyArgs().ToArray());
                return _client.Execute($"DELETE FROM \"{_map.Table}\"{WhereClause()}", _args.ToArray());
            }

            private string WhereClause() => _conditions.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _conditions);

            private string KeyClause() => " WHERE " + string.Join(" AND ", _map.Columns.Where(c => c.IsKey).Select(c => $"\"{c.Name}\" = ?"));

            private IEnumerable<object> KeyArgs() => _map.Columns.Where(c => c.IsKey).Select(c => c.Property.GetValue(_row));

            private string Condition(Expression expression)
            {
                var binary = (BinaryExpression)expression;
                if (binary.NodeType == ExpressionType.AndAlso)
                    return $"({Condition(binary.Left)} AND {Condition(binary.Right)})";
                if (binary.NodeType != ExpressionType.Equal)
                    throw new NotSupportedException($"Unsupported condition {expression}");
                var column = Column(binary.Left) ?? Column(binary.Right);
                var value = Column(binary.Left) == null ? binary.Left : binary.Right;
                _args.Add(Expression.Lambda(value).Compile().DynamicInvoke());
                return $"\"{column}\" = ?";
            }

            private string Column(Expression expression)
            {
                if (expression is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
                    expression = unary.Operand;
                if (expression is MemberExpression member && member.Expression is ParameterExpression)
                    return _map.Columns.First(c => c.Property.Name == member.Member.Name).Name;
                return null;
            }
        }
    }

    /// <summary>
    /// The table and column names of an entity type, read from its SugarTable and SugarColumn.
    /// </summary>
    internal class Map
    {
        public string Table;
        public List<Column> Columns;

        public class Column
        {
            public PropertyInfo Property;
            public string Name;
            public bool IsKey;
            public bool IsIdentity;

            public string SqlType
            {
                get
                {
                    var type = Nullable.GetUnderlyingType(Property.PropertyType) ?? Property.PropertyType;
                    if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(bool) || type.IsEnum)
                        return "INTEGER";
                    if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                        return "REAL";
                    return "TEXT";
                }
            }
        }

        public static Map Of(Type type)
        {
            return new Map
            {
                Table = type.GetCustomAttribute<SugarTable>()?.TableName ?? type.Name,
                Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite && p.GetCustomAttribute<SugarColumn>()?.IsIgnore != true)
                    .Select(p => new { Property = p, Attribute = p.GetCustomAttribute<SugarColumn>() })
                    .Select(p => new Column
                    {
                        Property = p.Property,
                        Name = p.Attribute?.ColumnName ?? p.Property.Name,
                        IsKey = p.Attribute?.IsPrimaryKey == true,
                        IsIdentity = p.Attribute?.IsIdentity == true,
                    })
                    .ToList(),
            };
        }
    }
}
