using CollectDAL;
using IxsaRio.Basic;
using IxsaRio.Model.Models;
using IxsaRio.Model.Services;
using System;
using System.IO;

namespace IxsaRio.Core.Initialize
{
    /// <summary>
    /// 登录后的用户初始化：用户信息、个人配置、用户数据库、区域数据库与采集数据库
    /// </summary>
    public static class InitializeConfig
    {
        public static void Initialize(UserInfo user)
        {
            var baseFolder = AppDomain.CurrentDomain.BaseDirectory;
            var userFolder = Path.Combine(baseFolder, "users", user.userName);
            Directory.CreateDirectory(userFolder);
            Directory.CreateDirectory(Path.Combine(baseFolder, "db"));

            IoC.Get<IGlobalConfigService>().UserInfo = user;
            IoC.Get<IUserConfigService>().Initialize(Path.Combine(userFolder, "config.db"));
            IoC.Get<IDataBaseOptionService>().Initilize(Path.Combine(userFolder, "data.db"));
            IoC.Get<ITbAddressDataBaseOptionService>().Initilize(Path.Combine(baseFolder, "Data", "TbAddress.db"));
            CollectDalGlobal.UserName = user.userName;
        }
    }
}
