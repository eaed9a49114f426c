using IxsaRio.Basic.Extensions;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxsaRio.Core
{
    /// <summary>
    /// 应用程序配置：名称、编码、主题颜色与版本取自程序配置，图片取自程序目录下的 Resources
    /// </summary>
    public class AppConfigService : IAppConfigService
    {
        private static readonly string ResourcesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");

        public string AppName => GetValueByName("AppName");

        public List<string> AppImages { get; } = new List<string>();

        public string AppCode => GetValueByName("AppCode");

        public string PrimaryColor => GetValueByName("PrimaryColor");

        public string Version => GetValueByName("Version");

        public string GetValueByName(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        public ImageSource MainImage { get; } = Image("main.png");

        public ImageSource Logo { get; } = Image("logo.png");

        public ImageSource LogoImage { get; set; } = Image("logo.png");

        public ImageSource LoginImage { get; set; } = Image("login.png");

        public ImageSource MainLongImage { get; set; } = Image("main-long.png");

        public System.Drawing.Icon Icon => new System.Drawing.Icon(IconPath);

        public string IconPath => Path.Combine(ResourcesFolder, "app.ico");

        private static ImageSource Image(string name)
        {
            return new BitmapImage(new Uri(Path.Combine(ResourcesFolder, name)));
        }
    }
}
