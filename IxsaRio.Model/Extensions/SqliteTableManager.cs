/*
 * Singleton over the add-in manager for ITable extensions. The static constructor builds the
 * single instance, and the private constructor runs Initialize. GetTableModels returns a new list
 * copied from the loaded add-ins, and DataBaseOptionServiceService uses it to create tables.
 */
using IxsaRio.Basic.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace IxsaRio.Model.Extensions
{
    /// <summary>
    /// 对插件列表的管理
    /// </summary>
    class SqliteTableManager : BaseAddinManager<ITable>
    {
        public static SqliteTableManager Instance { get; private set; }

        static SqliteTableManager()
        {
            Instance = new SqliteTableManager();
        }

        private SqliteTableManager()
        {
            this.Initialize();
        }

        public List<ITable> GetTableModels()
        {
            return this.Addins.AsReadOnly().ToList();
        }
    }
}
