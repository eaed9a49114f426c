using System;
using System.Configuration;
using System.IO;

namespace IxsaRio.Basic
{
    /// <summary>
    /// 程序选项，Initialize 时从程序配置（App.config 的 appSettings）读取
    /// </summary>
    public static class Option
    {
        /// <summary>
        /// 程序版本
        /// </summary>
        public static string Version { get; private set; }

        /// <summary>
        /// 插件程序集所在目录
        /// </summary>
        public static string PluginsFolder { get; private set; }

        /// <summary>
        /// 插件注册信息目录
        /// </summary>
        public static string PluginsConfig { get; private set; }

        /// <summary>
        /// 核心网页（导航菜单、网页插件）所在目录
        /// </summary>
        public static string CoreFolder { get; private set; }

        /// <summary>
        /// 全局配置数据库文件
        /// </summary>
        public static string ConfigPath { get; private set; }

        /// <summary>
        /// 采购使用的 UA
        /// </summary>
        public static string PurchaseUa { get; private set; }

        /// <summary>
        /// 是否已登录并初始化
        /// </summary>
        public static bool IsLoginAndInitialize { get; set; }

        public static void Initialize()
        {
            var baseFolder = AppDomain.CurrentDomain.BaseDirectory;
            Version = Setting("Version");
            PluginsFolder = Path.GetFullPath(Path.Combine(baseFolder, Setting("PluginsFolder") ?? ""));
            PluginsConfig = Path.Combine(baseFolder, "addins");
            CoreFolder = Path.Combine(baseFolder, Setting("CoreFolder") ?? "Core");
            ConfigPath = Path.Combine(baseFolder, "config.db");
            PurchaseUa = Setting("PurchaseUa");
        }

        internal static string Setting(string name)
        {
            return ConfigurationManager.AppSettings[name];
        }
    }
}
