/*
 * The stub server. On this machine it stands in for the remote servers the client talks to:
 *   /api        the API server: menu access (the token's user's plugin ids), user info, user config,
 *               gateway heartbeat, cloud log
 *   /open       the open login service: checks user name and password against data.json
 *   /update     the update server: latest version of an app, version reports
 *   /taobao, /jingxi, /alibaba  the shop platforms: logistics of an order, and (alibaba) the
 *               person-centre refresh, answered only for the cookies of an account in data.json
 *   /statistic  the cloud statistics
 * It answers from data.json and the request; what it does not know gets the error answer (HTTP 200
 * with an error code in the body); unknown routes get 404. It keeps what it receives and shows it at
 * GET /records/{kind} (cloud-log, gateway, statistic, update-report) as a JSON array. It listens on
 * http://127.0.0.1:<appSetting Port>/ and stops on Ctrl+C or when killed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    internal static class Program
    {
        private const int MaxRecords = 1000;
        private static JObject _data;
        private static readonly Dictionary<string, List<JObject>> Records = new[] { "cloud-log", "gateway", "statistic", "update-report" }
            .ToDictionary(kind => kind, kind => new List<JObject>());

        private static int Main()
        {
            var baseFolder = AppDomain.CurrentDomain.BaseDirectory;
            _data = JObject.Parse(File.ReadAllText(Path.Combine(baseFolder, "data.json")));
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{int.Parse(ConfigurationManager.AppSettings["Port"])}/");
            listener.Start();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; listener.Close(); };
            Console.WriteLine($"stub server listening on {listener.Prefixes.First()}");
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    return 0;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            JToken answer;
            int status = 200;
            try
            {
                string text;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    text = reader.ReadToEnd();
                var body = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
                var path = request.Url.AbsolutePath.Trim('/');
                var slash = path.IndexOf('/');
                var area = slash < 0 ? path : path.Substring(0, slash);
                var route = slash < 0 ? "" : path.Substring(slash + 1);
                answer = Answer(request, area, $"{request.HttpMethod} {route}", body);
                if (answer == null)
                {
                    status = 404;
                    answer = Error(404, "no such route");
                }
            }
            catch (JsonException)
            {
                status = 400;
                answer = Error(400, "the body is not a JSON object");
            }
            catch (Exception ex)
            {
                status = 500;
                answer = Error(500, ex.Message);
            }

            try
            {
                var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is IOException || ex is ObjectDisposedException)
            {
                // the client went away
            }
        }

        private static JToken Answer(HttpListenerRequest request, string area, string route, JObject body)
        {
            switch (area)
            {
                case "api": return Api(request, route, body);
                case "open": return Open(route, body);
                case "update": return Update(request, route, body);
                case "taobao":
                case "jingxi":
                case "alibaba": return Platform(request, area, route);
                case "statistic": return Statistic(request, route, body);
                case "records":
                    if (!route.StartsWith("GET ") || !Records.TryGetValue(route.Substring(4), out var list))
                        return null;
                    lock (Records)
                        return new JArray(list);
            }
            return null;
        }

        /// <summary>The API server; the token comes as "Authorization: Bearer {token}".</summary>
        private static JObject Api(HttpListenerRequest request, string route, JObject body)
        {
            var token = (request.Headers["Authorization"] ?? "").Replace("Bearer ", "").Trim();
            var user = Users().FirstOrDefault(u => token.Length > 0 && (string)u["token"] == token);
            switch (route)
            {
                case "POST log/upload":
                    Keep("cloud-log", new JObject
                    {
                        ["user"] = user?["username"], ["type"] = body["type"], ["message"] = body["message"],
                        ["note"] = body["note"], ["route"] = body["route"], ["time"] = body["time"], ["received"] = Now()
                    });
                    return Ok(null);
                case "GET gateway/heartbeat":
                    Keep("gateway", new JObject { ["user"] = user?["username"], ["token"] = token, ["received"] = Now() });
                    return user == null ? Error(401, "invalid token") : Ok(null);
                case "GET plugin/menu-access":
                    return user == null ? Error(401, "invalid token") : Ok(new JObject { ["plugin_bind_ids"] = user["plugin_bind_ids"] });
                case "GET user/info":
                    return user == null ? Error(401, "invalid token") : Ok(user["login_config"]);
                case "GET user/config":
                    return user == null ? Error(401, "invalid token") : Ok(user["user_config"]);
            }
            return null;
        }

        /// <summary>The open login service: { username, password, type, app_id }.</summary>
        private static JObject Open(string route, JObject body)
        {
            if (route != "POST user/login")
                return null;
            var user = Users().FirstOrDefault(u => (string)u["username"] == (string)body["username"] && (string)u["password"] == (string)body["password"]);
            if (user == null)
                return new JObject { ["code"] = 401, ["msg"] = "wrong user name or password" };
            return new JObject { ["code"] = 200, ["msg"] = "success", ["data"] = new JObject { ["token"] = user["token"], ["user_info"] = user["user_info"] } };
        }

        /// <summary>The update server: GET latest?appKey=, POST report { appKey, user, version }.</summary>
        private static JObject Update(HttpListenerRequest request, string route, JObject body)
        {
            switch (route)
            {
                case "GET latest":
                    var app = _data["apps"][request.QueryString["appKey"] ?? ""];
                    return app == null ? new JObject { ["code"] = 404, ["msg"] = "unknown app" } : new JObject { ["code"] = 200, ["msg"] = "ok", ["data"] = app };
                case "POST report":
                    if (_data["apps"][(string)body["appKey"] ?? ""] == null)
                        return new JObject { ["code"] = 404, ["msg"] = "unknown app" };
                    Keep("update-report", new JObject { ["appKey"] = body["appKey"], ["user"] = body["user"], ["version"] = body["version"], ["received"] = Now() });
                    return new JObject { ["code"] = 200, ["msg"] = "ok" };
            }
            return null;
        }

        /// <summary>A shop platform: GET logistics?orderId=, GET person-center/refresh (alibaba).</summary>
        private static JObject Platform(HttpListenerRequest request, string platform, string route)
        {
            if (route != "GET logistics" && !(platform == "alibaba" && route == "GET person-center/refresh"))
                return null;
            var sent = (request.Headers["Cookie"] ?? "").Split(';').Select(c => c.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2).GroupBy(pair => pair[0].Trim()).ToDictionary(g => g.Key, g => g.First()[1].Trim());
            var account = _data["accounts"].FirstOrDefault(a => (string)a["platform"] == platform
                && ((JObject)a["cookies"]).Properties().All(p => sent.TryGetValue(p.Name, out var value) && value == (string)p.Value));
            if (account == null)
                return new JObject { ["success"] = false, ["message"] = "not logged in" };
            if (route == "GET person-center/refresh")
                return new JObject { ["success"] = true, ["message"] = $"person centre of {account["name"]} refreshed" };
            var orderId = request.QueryString["orderId"] ?? "";
            if (!(account["orders"][orderId] is JObject logistics))
                return new JObject { ["success"] = false, ["message"] = $"order {orderId} not found" };
            var answer = new JObject { ["success"] = true, ["message"] = "ok", ["orderId"] = orderId };
            answer.Merge(logistics);
            return answer;
        }

        /// <summary>The cloud statistics: POST goods, craw, order or app with the request.</summary>
        private static JObject Statistic(HttpListenerRequest request, string route, JObject body)
        {
            var kinds = new[] { "POST goods", "POST craw", "POST order", "POST app" };
            if (!kinds.Contains(route))
                return null;
            Keep("statistic", new JObject { ["kind"] = route.Substring(5), ["clientId"] = request.Headers["X-Client-Id"], ["data"] = body, ["received"] = Now() });
            return new JObject { ["code"] = 200, ["msg"] = "ok" };
        }

        private static IEnumerable<JToken> Users() => _data["users"];

        private static JObject Ok(JToken data) => new JObject { ["code"] = 200, ["message"] = "ok", ["data"] = data };

        private static JObject Error(int code, string message) => new JObject { ["code"] = code, ["message"] = message };

        private static string Now() => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff");

        private static void Keep(string kind, JObject record)
        {
            lock (Records)
            {
                var list = Records[kind];
                list.Add(record);
                if (list.Count > MaxRecords)
                    list.RemoveAt(0);
            }
        }
    }
}
