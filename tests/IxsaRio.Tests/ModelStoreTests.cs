using IxsaRio.Model.DBModels;
using IxsaRio.Model.Services;
using Newtonsoft.Json;
using SQLite;
using StyletIoC;
using System;
using System.IO;
using System.Linq;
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

        [Fact]
        public void AddressIsFoundByRegionName()
        {
            using (var db = new SQLiteConnection(_path))
            {
                db.Execute("create table tb_address (id integer primary key, parent_id, region_id, region_type, region_name, created_at, updated_at)");
                db.Execute("insert into tb_address values (1, '0', '330000', '1', '浙江省', '2024-01-02T03:04:05.000', '2024-01-02T03:04:05.000')," +
                           " (2, '330000', '330100', '2', '杭州市', '2024-02-03T04:05:06.000', '2024-02-03T04:05:06.000')");
            }
            var addresses = Container().Get<ITbAddressDataBaseOptionService>();
            addresses.Initilize(_path);
            var name = "杭州市";

            var address = Assert.Single(addresses.Query<TbAddressModel>(n => n.RegionName == name));
            Assert.Equal(("330000", "330100", "2"), (address.ParentId, address.RegionId, address.RegionType));
            Assert.Equal(new DateTime(2024, 2, 3, 4, 5, 6), address.CreatedAt);
            Assert.Empty(addresses.Query<TbAddressModel>(n => n.RegionName == "nowhere"));
        }
    }
}
