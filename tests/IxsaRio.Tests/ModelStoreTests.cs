using IxsaRio.Model.DBModels;
using IxsaRio.Model.Services;
using Newtonsoft.Json;
using SQLite;
using StyletIoC;
using System;
using System.IO;
using Xunit;

namespace IxsaRio.Tests
{
    /// <summary>
    /// The config store and the address lookup of IxsaRio.Model, taken from a container built with its module.
    /// </summary>
    public class ModelStoreTests
    {
        private readonly string _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "model-test.db");

        public ModelStoreTests()
        {
            File.Delete(_path);
        }

        private static IContainer Container()
        {
            var builder = new StyletIoCBuilder();
            builder.AddModule(new IxsaRio.Model.Module());
            return builder.BuildContainer();
        }

        private IGlobalConfigService OpenConfig()
        {
            var config = Container().Get<IGlobalConfigService>();
            config.Initialize(_path);
            return config;
        }

        [Fact]
        public void NamedSettingsAreAddedUpdatedDeletedAndKeptInTheFile()
        {
            var config = OpenConfig();
            config.Add("Version", new VersionConfig { Value = "1" });
            config.Add("Version", new VersionConfig { Value = "0" });
            config.Update("Version", new VersionConfig { Value = "2" });
            config.Update("Setting", new SettingConfig { Value = "on" });
            config.Add("Gone", new SettingConfig { Value = "x" });
            config.Delete("Gone");

            Assert.Equal("2", config.GetValue<VersionConfig>("Version").Value);
            Assert.Null(config.GetValue<SettingConfig>("Gone"));
            Assert.Null(config.GetValue<SettingConfig>("Missing"));

            var reopened = OpenConfig();
            Assert.Equal("2", reopened.GetValue<VersionConfig>("Version").Value);
            Assert.Equal("on", reopened.GetValue<SettingConfig>("Setting").Value);
            Assert.Null(reopened.GetValue<SettingConfig>("Gone"));
        }

        [Fact]
        public void EncryptedConfigIsStoredCipheredAndReadBack()
        {
            var history = new HistoryLoginAccount { LastAccount = new Account { UserName = "alice", Password = "secret" } };
            OpenConfig().Update("HistoryLoginAccount", history);

            string raw;
            using (var db = new SQLiteConnection(_path))
                raw = db.ExecuteScalar<string>("select Value from ConfigModel where Name = ?", "HistoryLoginAccount");
            Assert.NotEqual(JsonConvert.SerializeObject(history), raw);
            Assert.DoesNotContain("secret", raw);
            Assert.Equal("secret", OpenConfig().GetValue<HistoryLoginAccount>("HistoryLoginAccount").LastAccount.Password);
        }
    }
}
