/*
 * Stores named config objects as JSON text in a SQLite table of ConfigModel rows and mirrors them
 * in an in-memory dictionary from name to text. Initialize must run before any other call: it
 * opens the database at the given file path, creates the table and loads existing rows into the
 * dictionary. Add, Update and Delete write to both the dictionary and the database, and the JSON
 * is AES-encrypted when the config's isEncrypt is true. GetValue reads only the dictionary and
 * decrypts according to the flag of a fresh instance of T.
 */
using IxsaRio.Model.DBModels;
using IxsaRio.Model.Models;
using Infrastructure.Utils;
using Newtonsoft.Json;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxsaRio.Model.Services
{
    #region 配置文件
    /// <summary>
    /// 通用配置存储，包括系统配置和个人配置
    /// </summary>
    public class ConfigSerivce : IGlobalConfigService, IConfigService, IUserConfigService
    {
        protected string basePath;
        /// <summary>
        /// Holds the text as it is stored, still encrypted for encrypted configs; GetValue reads
        /// from here and never from the database.
        /// </summary>
        protected Dictionary<string, string> configDic { get; private set; }
        protected SqlSugarClient dbContext;

        public UserInfo UserInfo { get; set; }

        /// <summary>
        /// 配置初始化
        /// </summary>
        /// <param name="basePath">配置存储路径</param>
        public void Initialize(string basePath)
        {
            this.basePath = basePath;
            this.dbContext = new SqlSugarClient(new ConnectionConfig()
            {
                ConnectionString = $"DataSource={basePath}",
                DbType = SqlSugar.DbType.Sqlite,
                IsAutoCloseConnection = true,
                InitKeyType = InitKeyType.Attribute
            });
            this.dbContext.CodeFirst.InitTables(typeof(ConfigModel));
            this.configDic = new Dictionary<string, string>();
            if (System.IO.File.Exists(basePath))
            {
                var list = this.dbContext.Queryable<ConfigModel>().ToList();
                if (list != null)
                {
                    foreach (var config in list)
                    {
                        // Indexer assignment, so a repeated name keeps the last row's value
                        // instead of throwing.
                        this.configDic[config.Name] = config.Value;
                    }
                }
            }
        }

        /// <summary>
        /// 新增配置，如果原配置中存在相同的配置名，则覆盖原配置
        /// </summary>
        /// <param name="name">配置名</param>
        /// <param name="config">配置</param>
        public void Add(string name, IConfig config)
        {
            var value = JsonConvert.SerializeObject(config);
            if (config.isEncrypt)
            {
                value = SafeUtil.AesEncrypt(value);
            }
            this.configDic[name] = value;
            // Removing every row with this name before inserting leaves a single row for it in the
            // table.
            this.dbContext.Deleteable<ConfigModel>().Where(b => b.Name == name).ExecuteCommand();
            this.dbContext.Insertable(new ConfigModel() { Name = name, Value = value }).ExecuteCommand();
        }

        /// <summary>
        /// 更新配置
        /// </summary>
        /// <param name="name">配置名</param>
        /// <param name="config">配置</param>
        public void Update(string name, IConfig config)
        {
            // When no row has this name, First yields null and the config is stored through Add
            // instead.
            var item = this.dbContext.Queryable<ConfigModel>().Where(b => b.Name == name).First();
            if (item == null)
            {
                this.Add(name, config);
                return;
            }
            var value = JsonConvert.SerializeObject(config);
            if (config.isEncrypt)
            {
                value = SafeUtil.AesEncrypt(value);
            }
            this.configDic[name] = value;
            item.Value = value;
            // The row loaded above keeps its Id, so this rewrites that row's Value.
            this.dbContext.Updateable(item).ExecuteCommand();
        }

        /// <summary>
        /// 删除配置
        /// </summary>
        /// <param name="name">配置名</param>
        public void Delete(string name)
        {
            if (this.configDic.ContainsKey(name))
            {
                this.configDic.Remove(name);
            }
            this.dbContext.Deleteable<ConfigModel>().Where(b => b.Name == name).ExecuteCommand();
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <typeparam name="T">配置类型</typeparam>
        /// <param name="name">配置名</param>
        /// <returns></returns>
        public T GetValue<T>(string name) where T : IConfig
        {
            if (!this.configDic.ContainsKey(name))
            {
                // Unknown names give default(T), which is null when T is a class.
                return default(T);
            }
            var value = this.configDic[name];
            var newValue = value;
            // T needs a public parameterless constructor, and the instance is used only for its
            // isEncrypt flag. That flag must therefore not depend on state: HistoryLoginAccount
            // always answers true and gets decrypted, while a type answering false is parsed as
            // stored.
            var t = Activator.CreateInstance<T>();
            if (t.isEncrypt)
            {
                newValue = SafeUtil.AesDecrypt(value);
            }
            return JsonConvert.DeserializeObject<T>(newValue);
        }
    }
    #endregion
}
