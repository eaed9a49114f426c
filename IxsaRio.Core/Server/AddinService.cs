/*
 * Sets up the add-in engine at startup. It attaches load, load-error and unload handlers that
 * write to the error log, initializes the engine from the configured config and plugins folders,
 * and rescans the registry. AddAddinPath works on the registry that Initialize prepares, so it
 * belongs after Initialize.
 */
using Infrastructure.Utils;
using Mono.Addins;
using Stylet;

namespace IxsaRio.Core.Server
{
    public class AddinService
    {
        public static void Initialize()
        {
            try
            {
                // Handlers are attached before initialization so that add-ins loaded during
                // startup are already logged.
                AddinManager.AddinLoaded += new AddinEventHandler(AddinManager_AddinLoaded);
                AddinManager.AddinLoadError += new AddinErrorEventHandler(AddinManager_AddinLoadError);
                AddinManager.AddinUnloaded += new AddinEventHandler(AddinManager_AddinUnloaded);

                AddinManager.Initialize(Basic.Option.PluginsConfig, Basic.Option.PluginsFolder);
                AddinManager.Registry.Update(new AddinMonitor(verboseLog: true));
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and swallowed, so the application keeps running without
                // add-ins.
                LogUtil.WriteErrorLog("InitializeAddin failed.", ex);
            }
        }

        public static void AddAddinPath(string path)
        {
            // Scan data for the new path is generated first, so the following Update can register
            // what it found.
            AddinManager.Registry.GenerateAddinScanDataFiles(new AddinMonitor(true), path, true);
            AddinManager.Registry.Update(new AddinMonitor(true));
        }

        private static void AddinManager_AddinUnloaded(object sender, AddinEventArgs args)
        {
            // All three events go to the error log, even successful loads.
            LogUtil.WriteErrorLog("Addin unloaded, " + args.AddinId);
        }

        private static void AddinManager_AddinLoadError(object sender, AddinErrorEventArgs args)
        {
            LogUtil.WriteErrorLog("Addin Load Error:" + args.AddinId);
        }

        private static void AddinManager_AddinLoaded(object sender, AddinEventArgs args)
        {
            LogUtil.WriteErrorLog("Addin Loaded:" + args.AddinId);
        }
    }
}
