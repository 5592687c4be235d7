// Stand-in for the SnappMarket web API (auth-proxy and api-proxy) and its order push: a local HttpListener server
// on 127.0.0.1 that does the work of every call the plug-in's client makes, keeping its state in memory.
// Usage: SnappMarketApi.exe <data.json> <port> [<mqtt host>:<mqtt port>]
// data.json: {"vendorCode":..., "clientSecret":..., "declineReasons":[{id,title}], "products":[{barcode,stock,price,isActive,
// discount,capacity}], "orders":[order/latest shape]}. The orders are read again whenever the file changes; each new or
// changed order is then announced on the broker topic snappmarket/vendor/<vendorCode>/orders.
// Every request is written to stdout as "<METHOD> <path> <body>" and its answer as "=> <status> <body>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Protocol;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SnappMarketApi
{
    internal static class Program
    {
        private const int Sent = 56, Resent = 714, AckReceived = 61, Picked = 713, Accepted = 42, Rejected = 51, Canceled = 54;
        private static readonly object Sync = new object();
        private static readonly HashSet<string> Tokens = new HashSet<string>();
        private static readonly Dictionary<string, JObject> Orders = new Dictionary<string, JObject>();
        private static readonly Dictionary<string, string> OrderFileTexts = new Dictionary<string, string>();
        private static readonly Dictionary<string, JObject> Products = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        private static readonly TimeZoneInfo Tehran = TimeZoneInfo.FindSystemTimeZoneById("Asia/Tehran");
        private static JObject _data;
        private static string _dataFile, _broker;
        private static string _dataText;
        private static IMqttClient _mqtt;

        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: SnappMarketApi.exe <data.json> <port> [<mqtt host>:<mqtt port>]");
                return 2;
            }

            _dataFile = Path.GetFullPath(args[0]);
            _broker = args.Length > 2 ? args[2] : null;
            _data = JObject.Parse(File.ReadAllText(_dataFile));
            foreach (JObject product in (JArray)_data["products"] ?? new JArray())
            {
                Products[(string)product["barcode"]] = product;
            }

            ReloadOrders(false);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[1], CultureInfo.InvariantCulture) + "/");
            listener.Start();
            Console.WriteLine("SnappMarket API stand-in listening on http://127.0.0.1:" + args[1] + "/");
            var watcher = new Timer(_ => ReloadOrders(true), null, 500, 500);
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private static void ReloadOrders(bool announce)
        {
            var changed = new List<string>();
            lock (Sync)
            {
                JArray orders;
                try
                {
                    var text = File.ReadAllText(_dataFile);
                    if (text == _dataText) return;
                    orders = (JArray)JObject.Parse(text)["orders"] ?? new JArray();
                    _dataText = text;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("data file not read (read again on the next tick): " + ex.Message);
                    return;
                }

                foreach (JObject order in orders)
                {
                    var code = (string)order["code"];
                    var text = order.ToString(Formatting.None);
                    if (OrderFileTexts.TryGetValue(code, out var known) && known == text) continue;
                    OrderFileTexts[code] = text;
                    if (order["statusCode"] == null || order["statusCode"].Type == JTokenType.Null) order["statusCode"] = Sent;
                    // An order without a date is dated when it is first read.
                    if (order["orderDate"] == null) order["orderDate"] = Orders.TryGetValue(code, out var read) ? read["orderDate"] : DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    Orders[code] = order;
                    changed.Add(code);
                }
            }

            if (announce && _broker != null)
            {
                foreach (var code in changed) Announce(code);
            }
        }

        private static void Announce(string code)
        {
            try
            {
                if (_mqtt == null || !_mqtt.IsConnected)
                {
                    _mqtt?.Dispose();
                    _mqtt = new MqttFactory().CreateMqttClient();
                    var hostPort = _broker.Split(':');
                    _mqtt.ConnectAsync(new MqttClientOptionsBuilder()
                        .WithTcpServer(hostPort[0], int.Parse(hostPort[1], CultureInfo.InvariantCulture))
                        .WithClientId("snappmarket-api-" + Guid.NewGuid().ToString("N"))
                        .WithTimeout(TimeSpan.FromSeconds(10))
                        .Build(), CancellationToken.None).GetAwaiter().GetResult();
                }

                var topic = "snappmarket/vendor/" + (string)_data["vendorCode"] + "/orders";
                var payload = Encoding.UTF8.GetBytes(new JObject { ["code"] = code }.ToString(Formatting.None));
                _mqtt.PublishAsync(new MqttApplicationMessage
                {
                    Topic = topic,
                    PayloadSegment = new ArraySegment<byte>(payload),
                    QualityOfServiceLevel = MqttQualityOfServiceLevel.AtLeastOnce
                }, CancellationToken.None).GetAwaiter().GetResult();
                Console.WriteLine("MQTT " + topic + " " + code);
            }
            catch (Exception ex)
            {
                Console.WriteLine("MQTT publish failed: " + ex.Message);
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            var path = request.Url.AbsolutePath;
            var status = 200;
            JToken answer;
            lock (Sync)
            {
                Console.WriteLine(request.HttpMethod + " " + path + " " + (path == "/token" ? "***" : body));
                try
                {
                    answer = Route(request, path, body, ref status);
                }
                catch (JsonException ex)
                {
                    status = 400;
                    answer = Error(0, "bad request: " + ex.Message);
                }

                Console.WriteLine("=> " + status + " " + answer.ToString(Formatting.None));
            }

            try
            {
                var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("answer not sent: " + ex.Message);
            }
        }

        private static JToken Route(HttpListenerRequest request, string path, string body, ref int status)
        {
            if (request.HttpMethod == "POST" && path == "/token")
            {
                var form = body.Split('&').Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
                if (form.TryGetValue("client_id", out var id) && id == (string)_data["vendorCode"] &&
                    form.TryGetValue("client_secret", out var secret) && secret == (string)_data["clientSecret"])
                {
                    var token = Guid.NewGuid().ToString("N");
                    // Issued tokens are never removed, so each one stays valid for as long as this
                    // process runs, although the answer gives expires_in as 3600; an OAuth 2.0
                    // server treats expires_in as the token's lifetime in seconds and refuses the
                    // token after it.
                    Tokens.Add(token);
                    return new JObject { ["access_token"] = token, ["token_type"] = "Bearer", ["expires_in"] = 3600 };
                }

                status = 401;
                return Error(401, "invalid client credentials");
            }

            const string api = "/va/v1/";
            if (!path.StartsWith(api, StringComparison.Ordinal))
            {
                status = 404;
                return Error(404, "not found");
            }

            var auth = request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ", StringComparison.Ordinal) || !Tokens.Contains(auth.Substring(7)))
            {
                status = 401;
                return Error(3001, "token is invalid or expired");
            }

            var route = request.HttpMethod + " " + path.Substring(api.Length);
            var json = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
            if (route == "GET order/decline-reason/") return _data["declineReasons"] ?? new JArray();
            if (route == "POST order/latest") return LatestOrders(json);
            if (route == "POST vendor/ping") return new JObject { ["status"] = true };
            if (route == "POST get-info") return ProductInfo(json, ref status);
            if (route == "POST product/get-all-product-info") return AllProducts(json, ref status);
            if (route == "POST product/productDetails") return UpdateProducts(json, "products", ref status, "price", "discount");
            if (route == "POST product/price") return UpdateProducts(json, "prices", ref status, "price");
            if (route == "POST product/stock") return UpdateProducts(json, "stocks", ref status, "stock");
            if (route == "PUT product/") return UpdateProducts(json, "products", ref status, "isActive");

            var parts = route.Split(' ', '/');
            if (parts.Length == 4 && parts[0] == "POST" && parts[1] == "order")
            {
                return OrderAction(parts[2], parts[3], json, ref status);
            }

            status = 404;
            return Error(404, "not found");
        }

        private static JToken LatestOrders(JObject json)
        {
            // from and to are Tehran wall-clock times; orderDate is Unix seconds.
            long from = TehranToUnix((string)json["from"]), to = TehranToUnix((string)json["to"]);
            return new JArray(Orders.Values.Where(o => (long?)o["orderDate"] >= from && (long?)o["orderDate"] <= to));
        }

        private static long TehranToUnix(string value)
        {
            var local = DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return new DateTimeOffset(TimeZoneInfo.ConvertTimeToUtc(local, Tehran)).ToUnixTimeSeconds();
        }

        private static JToken OrderAction(string code, string action, JObject json, ref int status)
        {
            if (!Orders.TryGetValue(code, out var order))
            {
                status = 404;
                return Error(1023, "order not found");
            }

            var state = (int)order["statusCode"];
            int next;
            switch (action)
            {
                case "ack":
                    next = state == Sent || state == Resent ? AckReceived : state;
                    break;
                case "pick":
                    next = state == Sent || state == Resent || state == AckReceived ? Picked : -1;
                    break;
                case "accept":
                    if (state == Accepted) return Refuse(ref status, 1059, "order is already accepted");
                    next = state == Rejected || state == Canceled ? -1 : Accepted;
                    order["acceptedWith"] = json;
                    break;
                case "reject":
                    if (state == Rejected) return Refuse(ref status, 1060, "order is already rejected");
                    next = state == Canceled ? -1 : Rejected;
                    order["rejectedWith"] = json;
                    break;
                default:
                    status = 404;
                    return Error(404, "not found");
            }

            if (next < 0) return Refuse(ref status, 1066, "action is not valid in the order's status");
            order["statusCode"] = next;
            return new JObject { ["status"] = true };
        }

        private static JToken Refuse(ref int status, int code, string message)
        {
            status = 400;
            return Error(code, message);
        }

        private static bool WrongVendor(JObject json, ref int status)
        {
            if ((string)json["vendorCode"] == (string)_data["vendorCode"]) return false;
            status = 403;
            return true;
        }

        private static JToken ProductInfo(JObject json, ref int status)
        {
            if (WrongVendor(json, ref status)) return Error(403, "vendor code does not match");
            var data = new JObject();
            foreach (var item in (JArray)json["products"] ?? new JArray())
            {
                if (Products.TryGetValue((string)item["barcode"], out var product)) data[(string)product["barcode"]] = product;
            }

            return new JObject { ["status"] = true, ["data"] = data };
        }

        private static JToken AllProducts(JObject json, ref int status)
        {
            if (WrongVendor(json, ref status)) return Error(403, "vendor code does not match");
            var page = Math.Max(1, (int?)json["page"] ?? 1);
            var perPage = Math.Max(1, (int?)json["per_page"] ?? 100);
            var totalPage = (Products.Count + perPage - 1) / perPage;
            return new JObject
            {
                ["status"] = true,
                ["data"] = new JObject
                {
                    ["products"] = new JArray(Products.Values.Skip((page - 1) * perPage).Take(perPage)),
                    ["pagination"] = new JObject { ["current_page"] = page, ["per_page"] = perPage, ["total_page"] = totalPage }
                }
            };
        }

        /// <summary>Copies the named fields of each listed product; unknown barcodes come back as failed items.</summary>
        private static JToken UpdateProducts(JObject json, string listName, ref int status, params string[] fields)
        {
            if (WrongVendor(json, ref status)) return Error(403, "vendor code does not match");
            var failed = new JArray();
            foreach (var item in (JArray)json[listName] ?? new JArray())
            {
                if (!Products.TryGetValue((string)item["barcode"], out var product))
                {
                    failed.Add(new JObject { ["barcode"] = item["barcode"], ["reason"] = "product not found" });
                    continue;
                }

                foreach (var field in fields)
                {
                    product[field] = item[field == "isActive" ? "active" : field];
                }
            }

            return new JObject { ["failedItems"] = failed };
        }

        private static JObject Error(int code, string message)
        {
            return new JObject { ["status"] = false, ["error"] = new JObject { ["code"] = code, ["message"] = message } };
        }
    }
}
