/*
 * Stand-in for the maker's AutoUpdater library: asks the update server (ApiRouter.ServerEndpoint)
 * for the latest version of the app (GET latest?appKey=) and reports a user's version (POST report).
 * CheckUpdate gives the update when it is newer than the running version and tells the user of it in a
 * plain message box, else null (also when the server does not answer); it downloads and installs nothing.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using AutoUpdater.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AutoUpdater.Services
{
    public class AutoUpdaterService
    {
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        public static AutoUpdaterService Instance { get; } = new AutoUpdaterService();

        private string _appName;
        private string _appKey;
        private string _updateKey;

        public void Initialize(string appName, string appKey, string updateKey, UpdateConfig config)
        {
            _appName = appName;
            _appKey = appKey;
            _updateKey = updateKey;
        }

        public async Task Reported(string userName, string version)
        {
            var body = JsonConvert.SerializeObject(new { appKey = _appKey, updateKey = _updateKey, user = userName, version });
            try
            {
                await Http.PostAsync(Url("report"), new StringContent(body, Encoding.UTF8, "application/json")).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
            }
        }

        public async Task<UpdateInfo> CheckUpdate(string userName, string version)
        {
            try
            {
                var reply = JObject.Parse(await Http.GetStringAsync(Url($"latest?appKey={Uri.EscapeDataString(_appKey ?? "")}")).ConfigureAwait(false));
                var latest = reply["data"]?.ToObject<UpdateInfo>();
                if (latest == null || !System.Version.TryParse(latest.Version, out var latestVersion))
                    return null;
                if (System.Version.TryParse(version, out var running) && latestVersion <= running)
                    return null;
                MessageBox.Show($"{_appName} {latest.Version}\n\n{latest.Notes}", _appName);
                return latest;
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is JsonException)
            {
                return null;
            }
        }

        private static string Url(string route)
        {
            return $"{ApiRouter.ServerEndpoint?.TrimEnd('/')}/{route}";
        }
    }
}
