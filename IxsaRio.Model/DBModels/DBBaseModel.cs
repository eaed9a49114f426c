/*
 * Base record for table models: SqlSugar maps Id as an auto-increment primary key, and CreateTime
 * and UpdateTime as nullable long timestamps.
 */
using Mono.Addins;
using IxsaRio.Model.Extensions;
using Newtonsoft.Json;
using SqlSugar;

namespace IxsaRio.Model.DBModels
{
    /// <summary>
    /// 父类型
    /// </summary>
    public class DBBaseModel : ITable
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public virtual int Id { get; set; }

        [SugarColumn(IsNullable = true)]
        public virtual long CreateTime { get; set; }

        [SugarColumn(IsNullable = true)]
        public virtual long UpdateTime { get; set; }
    }
}
