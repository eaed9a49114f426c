/*
 * Start-up hooks around application initialization. StartBeforeInitialize sets up options, network
 * configuration and add-ins, in that order. StartAfterInitialize replaces the PrimaryColor and
 * LineColor application resources with brushes built from the app configuration service, so that
 * service must be resolvable by then.
 */
using IxsaRio.Basic;
using IxsaRio.Core.Server;
using IxsaRio.Basic.Extensions;
using System.Windows;
using System.Windows.Media;

namespace IxsaRio.Core
{
    public static class Starter
    {
        public static void StartBeforeInitialize()
        {
            Option.Initialize();
            NetworkConfig.Initialize();
            AddinService.Initialize();

        }

        public static void StartAfterInitialize()
        {
            SystemResourceInitialize();
        }
        #region 系统资源重加载
        private static void SystemResourceInitialize()
        {
            var appService = IoC.Get<IAppConfigService>();
            var color = appService.PrimaryColor;
            var solidBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
            // Remove comes before Add because ResourceDictionary.Add throws on an existing key,
            // while removing an absent key does nothing.
            Application.Current.Resources.Remove("PrimaryColor");
            Application.Current.Resources.Add("PrimaryColor", solidBrush);
            var lineColor = appService.GetValueByName("LineColor");
            // A missing or empty LineColor setting falls back to a fixed light color. PrimaryColor
            // has no fallback, so an invalid value makes the conversion above throw.
            if (string.IsNullOrEmpty(lineColor))
            {
                lineColor = "#F0F1F8";
            }
            var lineSolidBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(lineColor));
            Application.Current.Resources.Remove("LineColor");
            Application.Current.Resources.Add("LineColor", lineSolidBrush);
        }
        #endregion
    }
}
