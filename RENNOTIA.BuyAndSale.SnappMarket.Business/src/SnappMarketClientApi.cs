/*
 * Wraps a remote vendor REST API behind one shared client. Settings come from configuration, and
 * an access token is fetched from the auth host with a form post. Every public operation runs
 * through ExecuteWithReloginAsync, which logs in on demand and retries once after a token or
 * access error. Requests pass through PostJsonAsync, PutJsonAsync or PostNoContentAsync into
 * SendAsync, which logs the call and sends it. SendAsync turns failed statuses, and 2xx bodies
 * holding an error object, into typed exceptions via BuildApiException. All calls share the token,
 * the two lazily built HttpClients and the settings object, and one semaphore serializes logins.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RENNOTIA.BuyAndSale.SnappMarket.Business.EndPoint;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Configuration;
using RENNOTIA.Framework.Service;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    /// <summary>
    /// Stateful API client. Instance gives the shared copy, but the public constructor can also
    /// build separate copies, each with its own token, settings and HttpClients.
    /// </summary>
    public sealed class SnappMarketClientApi
    {
        #region Singleton Stuffs
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safety mode runs the factory once, even when several
        /// threads read Instance at the same time, so configuration is first read on first access
        /// rather than at type load.
        /// </summary>
        public static SnappMarketClientApi Instance { get { return _instance.Value; } }
        private static readonly Lazy<SnappMarketClientApi> _instance = new Lazy<SnappMarketClientApi>(() =>
        {
            return new SnappMarketClientApi();
        });
        #endregion

        public SnappMarketClientApi()
        {
            // Settings must be loaded before any property or client getter runs, because those
            // read _settings fields such as ApiBaseUrl and AuthBaseUrl.
            GetSettings();
        }

        private IConfigurationService _configurationService;
        /// <summary>
        /// Resolved on first use and kept for the life of the instance; GetSettings is its only
        /// reader.
        /// </summary>
        private IConfigurationService ConfigurationService
        {
            get
            {
                if (_configurationService == null)
                {
                    _configurationService = ServiceFactory.Create<IConfigurationService>();
                }

                return _configurationService;
            }
        }

        /// <summary>
        /// Used for both requests and responses: C# properties map to camelCase JSON names
        /// (VendorCode becomes vendorCode), and null properties are still written as explicit
        /// nulls.
        /// </summary>
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Include
        };

        /// <summary>
        /// Only checks that a non-blank access token is held. No expiry time is tracked, so an
        /// expired token shows up only when a call fails and ExecuteWithReloginAsync retries.
        /// </summary>
        public bool IsLoggedIn => _token != null && !string.IsNullOrWhiteSpace(_token.AccessToken);
        public string AccessToken => _token == null ? string.Empty : _token.AccessToken;
        public string VendorCode => _settings.VendorCode;
        /// <summary>
        /// Parsed from the current setting on every read, so a malformed ApiBaseUrl throws
        /// UriFormatException here rather than when settings load.
        /// </summary>
        public string ApiHost => new Uri(_settings.ApiBaseUrl).Host;
        /// <summary>
        /// The order push broker, e.g. mqtts://host:8883 (TLS) or mqtt://host:1883.
        /// </summary>
        public Uri BrokerUri => new Uri(_settings.BrokerUrl);

        /// <summary>
        /// Rereads configuration and drops the cached token when the vendor code or client secret
        /// changed, so the next EnsureApiClientReady logs in with the new credentials. Example: the
        /// secret changes from A to B, the ordinal comparison differs, _token becomes null and
        /// IsLoggedIn turns false.
        /// </summary>
        public void RefreshSettings()
        {
            string previousVendorCode = _settings.VendorCode;
            string previousClientSecret = _settings.ClientSecret;

            GetSettings();

            // Changes to other settings, such as the receiver host or base URLs, keep the current
            // token.
            if (_token != null &&
                (!string.Equals(previousVendorCode, _settings.VendorCode, StringComparison.Ordinal) ||
                 !string.Equals(previousClientSecret, _settings.ClientSecret, StringComparison.Ordinal)))
            {
                _token = null;
            }
        }

        /// <summary>
        /// Rereads configuration on every read, so a changed receiver host takes effect without a
        /// restart. A blank host blocks every machine; otherwise case is ignored, so a configured
        /// POS01 matches a machine named pos01.
        /// </summary>
        public bool IsHostAllowed
        {
            get
            {
                RefreshSettings();
                var targetHost = _settings == null ? null : _settings.OrderReceiverHost;
                if (string.IsNullOrWhiteSpace(targetHost))
                {
                    return false;
                }

                return string.Equals(targetHost, _machineName, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Called only from LoginAsync; it throws the host-mismatch exception instead of returning
        /// a flag.
        /// </summary>
        private void EnsureHostAllowed()
        {
            if (!IsHostAllowed)
            {
                throw new SnappHostMismatchException(SnappMarketBusinessMessage.SnappMarketOperationsAreBlockedOnThisMachine);
            }
        }

        /// <summary>
        /// Gives callers a serializer with the same camelCase and null-handling rules used for API
        /// requests and responses.
        /// </summary>
        public static JsonSerializer CreateJsonSerializer()
        {
            return JsonSerializer.Create(JsonSettings);
        }

        /// <summary>
        /// Checks credentials that may differ from the configured ones by posting them to the token
        /// endpoint and blocking until done. The returned token is discarded, so _token and the API
        /// client header stay unchanged, and no host check runs. A rejected login surfaces as an
        /// exception from SendAsync; false comes only from a success response with a missing or
        /// blank token.
        /// </summary>
        public bool TestConection(string vendorCode, string clientSecret)
        {
            var token = Login(
                AuthClient,
                new SnapClientDto
                {
                    ClientId = vendorCode,
                    ClientSecret = clientSecret,
                    GrantType = _settings.GrantType,
                    Scope = _settings.Scope
                },
                CancellationToken.None).GetAwaiter().GetResult();

            return token != null && !string.IsNullOrWhiteSpace(token.AccessToken);
        }

        /// <summary>
        /// Throws SnappHostMismatchException before any network call when this machine is not the
        /// configured receiver. With forceRefresh true, a new token is fetched even when one is
        /// already held.
        /// </summary>
        public async Task<bool> LoginAsync(bool forceRefresh = false, CancellationToken? cancellationToken = null)
        {
            EnsureHostAllowed();

            await EnsureApiClientReady(forceRefresh, cancellationToken).ConfigureAwait(false);
            return IsLoggedIn;
        }

        /// <summary>
        /// The order code goes into the path as given. Success returns true and every failure is
        /// thrown, so false is never returned.
        /// </summary>
        public async Task<bool> AckOrder(string orderCode, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(async client =>
                await PostNoContentAsync(client, $"order/{orderCode}/ack", cancellationToken).ConfigureAwait(false)
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// GET with no body; a blank response body yields null rather than an empty list.
        /// </summary>
        public async Task<List<SnappMarketOrderDeclineReasonDto>> GetDeclineReasons(CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(async client =>
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, "order/decline-reason/"))
                {
                    return Deserialize<List<SnappMarketOrderDeclineReasonDto>>(
                        await SendAsync(client, request, cancellationToken).ConfigureAwait(false));
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Both times use the pattern yyyy-MM-dd HH:mm:ss with the invariant culture and are sent
        /// without time-zone conversion, so a quarter past two in the afternoon goes out as
        /// 14:15:00. A blank response gives an empty list instead of null.
        /// </summary>
        public async Task<List<SnappMarketLatestOrderDto>> GetLatestOrders(DateTime from, DateTime to, CancellationToken cancellationToken)
        {
            return (await ExecuteWithReloginAsync(client => PostJsonAsync<List<SnappMarketLatestOrderDto>>(client, "order/latest", new SnappMarketLatestOrderRequest
            {
                From = from.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                To = to.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                Type = "polling"
            }, cancellationToken)).ConfigureAwait(false)) ?? new List<SnappMarketLatestOrderDto>();
        }

        /// <summary>
        /// Any response body is parsed into an object and discarded; success is signalled only by
        /// the absence of an exception.
        /// </summary>
        public async Task<bool> SendPingAsync(int apiPing, int brPing, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(async client =>
            {
                await PostJsonAsync<object>(client, "vendor/ping", new SnappMarketPingRequest
                {
                    ApiPing = apiPing,
                    BrPing = brPing
                }, cancellationToken).ConfigureAwait(false);
                return true;
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Same pattern as AckOrder, posted to the pick path with no body.
        /// </summary>
        public async Task<bool> PickOrder(string orderCode, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(async client =>
                await PostNoContentAsync(client, $"order/{orderCode}/pick", cancellationToken).ConfigureAwait(false)
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// The request body is serialized with JsonSettings, so its null properties are sent as
        /// explicit nulls.
        /// </summary>
        public async Task<bool> AcceptOrder(string orderCode, SnappMarketOrderAcceptRequest requestBody, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(async client =>
                await PostNoContentAsync(client, $"order/{orderCode}/accept", requestBody, cancellationToken).ConfigureAwait(false)
            ).ConfigureAwait(false);
        }

        public async Task<bool> RejectOrder(string orderCode, SnappMarketOrderRejectRequest requestBody, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(async client =>
                await PostNoContentAsync(client, $"order/{orderCode}/reject", requestBody, cancellationToken).ConfigureAwait(false)
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null when the service answers with an empty body, so callers must allow for a
        /// null result.
        /// </summary>
        public async Task<SnapFailedItemsResponse> ProductDetails(SnapProductDetailsRequest requestBody, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(client =>
                PostJsonAsync<SnapFailedItemsResponse>(client, "product/productDetails", requestBody, cancellationToken)
            ).ConfigureAwait(false);
        }

        public async Task<SnapFailedItemsResponse> Stock(SnapStockRequest requestBody, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(client =>
                PostJsonAsync<SnapFailedItemsResponse>(client, "product/stock", requestBody, cancellationToken)
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// Sent as a PUT to the product collection path. The response body is ignored, and success
        /// means no exception was thrown.
        /// </summary>
        public async Task<bool> Active(SnapActiveRequest requestBody, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(async client =>
            {
                await PutJsonAsync(client, "product/", requestBody, cancellationToken).ConfigureAwait(false);
                return true;
            }
            ).ConfigureAwait(false);
        }

        public async Task<SnapFailedItemsResponse> Price(SnapPriceRequest requestBody, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(client =>
                PostJsonAsync<SnapFailedItemsResponse>(client, "product/price", requestBody, cancellationToken)
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike the other product calls, this path has no product/ prefix, so it resolves
        /// directly under the API base address.
        /// </summary>
        public async Task<SnapProductInfoResponse> GetInfo(SnapGetProductInfoRequest requestBody, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(client =>
                PostJsonAsync<SnapProductInfoResponse>(client, "get-info", requestBody, cancellationToken)
            ).ConfigureAwait(false);
        }

        public async Task<SnapGetAllProductInfoResponse> GetAllProductInfo(SnapGetAllProductInfoRequest requestBody, CancellationToken cancellationToken)
        {
            return await ExecuteWithReloginAsync(client =>
                PostJsonAsync<SnapGetAllProductInfoResponse>(client, "product/get-all-product-info", requestBody, cancellationToken)
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// Built on first use from the settings current at that moment; later RefreshSettings calls
        /// do not change its base address or timeout.
        /// </summary>
        private HttpClient _authClient;
        private HttpClient AuthClient
        {
            get
            {
                if (_authClient != null)
                {
                    return _authClient;
                }

                // A zero or negative TimeoutSeconds falls back to 30 seconds; GetSettings itself
                // always sets 30.
                _authClient = new HttpClient
                {
                    BaseAddress = new Uri(_settings.AuthBaseUrl),
                    Timeout = TimeSpan.FromSeconds(_settings.TimeoutSeconds <= 0 ? 30 : _settings.TimeoutSeconds)
                };
                _authClient.DefaultRequestHeaders.Accept.Clear();
                _authClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                return _authClient;
            }
        }

        private HttpClient _apiClient;
        /// <summary>
        /// Holds the Bearer header that EnsureApiClientReady sets as a default header, so every
        /// request sent through it after a login carries the latest token.
        /// </summary>
        private HttpClient ApiClient
        {
            get
            {
                if (_apiClient != null)
                {
                    return _apiClient;
                }

                _apiClient = new HttpClient
                {
                    BaseAddress = new Uri(_settings.ApiBaseUrl),
                    Timeout = TimeSpan.FromSeconds(_settings.TimeoutSeconds <= 0 ? 30 : _settings.TimeoutSeconds)
                };
                _apiClient.DefaultRequestHeaders.Accept.Clear();
                _apiClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                return _apiClient;
            }
        }

        /// <summary>
        /// Allows one login sequence at a time. Concurrent calls that find no token wait, then
        /// reuse the token the first caller obtained instead of each logging in.
        /// </summary>
        private readonly SemaphoreSlim _loginLock = new SemaphoreSlim(1, 1);
        private SnappSettings _settings = new SnappSettings();
        /// <summary>
        /// Null until the first successful login, and set back to null by RefreshSettings, forced
        /// refreshes and relogin retries.
        /// </summary>
        private TokenResponse _token;
        /// <summary>
        /// Read once per instance and compared with the configured receiver host in IsHostAllowed.
        /// </summary>
        private readonly string _machineName = Environment.MachineName;

        /// <summary>
        /// Makes sure a token is held and installed on ApiClient. Order matters: settings refresh
        /// first so a credential change clears the token, then forceRefresh clears it, and a login
        /// runs only when no usable token remains. A login that yields no access token throws,
        /// leaving no usable token, so the next call tries again.
        /// </summary>
        private async Task EnsureApiClientReady(bool forceRefresh, CancellationToken? cancellationToken = null)
        {
            await _loginLock.WaitAsync().ConfigureAwait(false);
            try
            {
                RefreshSettings();

                if (forceRefresh)
                {
                    _token = null;
                }

                if (IsLoggedIn)
                {
                    return;
                }

                _token = await Login(
                    AuthClient,
                    new SnapClientDto
                    {
                        ClientId = _settings.ClientId,
                        ClientSecret = _settings.ClientSecret,
                        GrantType = _settings.GrantType,
                        Scope = _settings.Scope
                    },
                    cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                if (!IsLoggedIn)
                {
                    throw new Exception("Snapp login failed.");
                }

                // Set under the lock after each login, so the API client's default header always
                // matches _token.
                ApiClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token.AccessToken);
            }
            finally
            {
                // Released in finally so a failed or cancelled login does not block later callers.
                _loginLock.Release();
            }
        }

        /// <summary>
        /// Runs one API call with at most one retry. Only SnappMarketException is caught; other
        /// exceptions, including the plain Exception thrown on a failed login, pass straight
        /// through. A retry follows an access-denied error or an API exception flagged as a token
        /// error, and any error from the second attempt propagates. Example: access denied, token
        /// cleared, new token fetched, call repeated once.
        /// </summary>
        private async Task<T> ExecuteWithReloginAsync<T>(Func<HttpClient, Task<T>> apiCall)
        {
            SnappMarketException firstException = null;

            try
            {
                await EnsureApiClientReady(false).ConfigureAwait(false);
                return await apiCall(ApiClient).ConfigureAwait(false);
            }
            catch (SnappMarketException ex)
            {
                firstException = ex;
            }

            var shouldRelogin =
                firstException is SnappMarketAccessDeniedException ||
                (firstException is SnappMarketApiException apiException && apiException.IsTokenError);

            if (!shouldRelogin)
            {
                // Rethrowing the captured exception object keeps its type, so callers can still
                // catch the specific order exceptions.
                throw firstException;
            }

            _token = null;
            await EnsureApiClientReady(true).ConfigureAwait(false);
            return await apiCall(ApiClient).ConfigureAwait(false);
        }

        /// <summary>
        /// The vendor code, client secret, receiver host and the auth, API and broker addresses
        /// come from configuration (the addresses default to SnappMarket's own); scope, grant type
        /// and limits are fixed here. ClientId always equals VendorCode.
        /// </summary>
        private void GetSettings()
        {
            _settings.VendorCode = ConfigurationService.GetConfigurationValue("SnappMarketVendorCode");
            _settings.ClientId = _settings.VendorCode;
            _settings.ClientSecret = ConfigurationService.GetConfigurationValue("SnappMarketClientSecret");
            _settings.OrderReceiverHost = ConfigurationService.GetConfigurationValue("SnappMarketOrderReceiverHost");
            // Only a null result falls back to the built-in default. An empty or blank configured
            // value is kept, and the Uri constructor throws when a client or address property is
            // first built.
            _settings.AuthBaseUrl = ConfigurationService.GetConfigurationValue("SnappMarketAuthBaseUrl") ?? "https://auth-proxy.snapp.express";
            _settings.ApiBaseUrl = ConfigurationService.GetConfigurationValue("SnappMarketApiBaseUrl") ?? "https://api-proxy.snapp.express/va/v1/";
            _settings.BrokerUrl = ConfigurationService.GetConfigurationValue("SnappMarketBrokerUrl") ?? "mqtts://br.snapp.express:8883";
            _settings.Scope = "automation";
            _settings.GrantType = "password";
            _settings.TimeoutSeconds = 30;
            _settings.RequestsPerSecond = 20;
            _settings.RequestsPerMinute = 70;
        }

        /// <summary>
        /// Sends the credentials as a form-encoded POST to the token path under the client's base
        /// address. A blank grant type becomes password, and a blank scope is left out. A blank
        /// response body yields null; an error status throws from SendAsync.
        /// </summary>
        private async Task<TokenResponse> Login(HttpClient client, SnapClientDto user, CancellationToken cancellationToken)
        {
            var items = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("client_id", user.ClientId),
                new KeyValuePair<string, string>("client_secret", user.ClientSecret),
                new KeyValuePair<string, string>("grant_type", string.IsNullOrWhiteSpace(user.GrantType) ? "password" : user.GrantType)
            };

            if (!string.IsNullOrWhiteSpace(user.Scope))
            {
                items.Add(new KeyValuePair<string, string>("scope", user.Scope));
            }

            using (var request = new HttpRequestMessage(HttpMethod.Post, "token"))
            {
                request.Content = new FormUrlEncodedContent(items);
                return Deserialize<TokenResponse>(
                    await SendAsync(client, request, cancellationToken).ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Serializes the body, sends it, and returns the type's default (null for reference types)
        /// when the response body is blank.
        /// </summary>
        private async Task<T> PostJsonAsync<T>(HttpClient client, string path, object body, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, path))
            {
                request.Content = Serialize(body);

                var responseBody = await SendAsync(client, request, cancellationToken).ConfigureAwait(false);
                if (string.IsNullOrWhiteSpace(responseBody))
                {
                    return default(T);
                }

                return Deserialize<T>(responseBody);
            }
        }

        /// <summary>
        /// For updates whose response is not needed; SendAsync still reads the body to detect
        /// errors, and the body is then dropped.
        /// </summary>
        private async Task PutJsonAsync(HttpClient client, string path, object body, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Put, path))
            {
                request.Content = Serialize(body);

                await SendAsync(client, request, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// For actions with no request body. True is the only value returned; SendAsync throws on
        /// every failure.
        /// </summary>
        private async Task<bool> PostNoContentAsync(HttpClient client, string path, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, path))
            {
                await SendAsync(client, request, cancellationToken).ConfigureAwait(false);
                return true;
            }
        }

        /// <summary>
        /// Same as the bodiless overload, but sends the body as camelCase JSON.
        /// </summary>
        private async Task<bool> PostNoContentAsync(HttpClient client, string path, object body, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, path))
            {
                request.Content = Serialize(body);
                await SendAsync(client, request, cancellationToken).ConfigureAwait(false);
                return true;
            }
        }

        /// <summary>
        /// Produces UTF-8 content with an application/json media type, using the shared
        /// JsonSettings.
        /// </summary>
        private static StringContent Serialize(object body)
        {
            return new StringContent(JsonConvert.SerializeObject(body, JsonSettings), Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// A blank body gives default(T) instead of a parse error; malformed JSON still throws from
        /// JsonConvert.
        /// </summary>
        private static T Deserialize<T>(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(body, JsonSettings);
        }

        /// <summary>
        /// Every HTTP call, including login, passes through here. It logs the request, treats any
        /// 2xx as success unless the body holds an error object, and maps other statuses through
        /// BuildApiException. Exceptions that are not already SnappMarketException, such as network
        /// failures, timeouts or cancellation, are logged and replaced by a generic
        /// SnappMarketException, so their details exist only in the log.
        /// </summary>
        private static async Task<string> SendAsync(HttpClient client, HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var method = request == null || request.Method == null ? "UNKNOWN" : request.Method.Method;
            var path = request == null || request.RequestUri == null ? string.Empty : request.RequestUri.ToString();
            var url = BuildRequestUrl(client, request);
            // Form bodies appear as *** in the log, since the login form carries the client
            // secret; JSON bodies are logged as read.
            var requestBody = request != null && request.Content is FormUrlEncodedContent
                ? "***"
                : await ReadRequestBodyAsync(request).ConfigureAwait(false);

            SnappMarketLog.Debug("API", "Request started. \nMethod={0}, \nUrl={1}, \nPath={2}, \nBody={3}", method, url, path, requestBody);

            try
            {
                using (var response = await client.SendAsync(request, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read for every status, so it can be checked for an error object
                    // on success or attached to the exception on failure.
                    var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var httpStatus = (int)response.StatusCode;

                    if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NoContent)
                    {
                        // A 2xx response may still describe a failure in its JSON body; that case
                        // throws with status OK.
                        ThrowIfErrorResponseBody(body);
                        SnappMarketLog.Debug("API", "Request completed. Method={0}, Url={1}, Path={2}, HTTP={3}", method, url, path, httpStatus);
                        return body;
                    }

                    SnappMarketLog.Warning("API", "Request failed. Method={0}, Url={1}, Path={2}, HTTP={3}, \nBody={4}", method, url, path, httpStatus, body);
                    throw BuildApiException(response.StatusCode, body);
                }
            }
            catch (Exception ex)
            {
                SnappMarketLog.Error("API", "Request exception. Method={0}, Url={1}, Path={2}, Error={3}", method, url, path, ex);
                if (ex is SnappMarketException)
                {
                    throw;
                }

                throw new SnappMarketException(SnappMarketBusinessMessage.SnappMarketRequestFailed);
            }
        }

        /// <summary>
        /// Builds the full URL for logging only: an absolute request URI is used as is, and a
        /// relative one is combined with the client's base address. With a base path ending in
        /// /api/ and path order/latest, the result ends in /api/order/latest; without the trailing
        /// slash, the segment api would be replaced.
        /// </summary>
        private static string BuildRequestUrl(HttpClient client, HttpRequestMessage request)
        {
            if (request == null || request.RequestUri == null)
            {
                return string.Empty;
            }

            if (request.RequestUri.IsAbsoluteUri)
            {
                return request.RequestUri.ToString();
            }

            if (client == null || client.BaseAddress == null)
            {
                return request.RequestUri.ToString();
            }

            return new Uri(client.BaseAddress, request.RequestUri).ToString();
        }

        /// <summary>
        /// Joins request and content headers into one line, such as Accept: application/json |
        /// Content-Type: application/json; charset=utf-8, with a header's multiple values separated
        /// by commas.
        /// </summary>
        private static string BuildRequestHeadersLog(HttpRequestMessage request)
        {
            if (request == null)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();

            foreach (var header in request.Headers)
            {
                if (builder.Length > 0)
                {
                    builder.Append(" | ");
                }

                builder.Append(header.Key);
                builder.Append(": ");
                builder.Append(string.Join(",", header.Value));
            }

            if (request.Content != null)
            {
                foreach (var header in request.Content.Headers)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(" | ");
                    }

                    builder.Append(header.Key);
                    builder.Append(": ");
                    builder.Append(string.Join(",", header.Value));
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Reads the request content as text for the log; with no content, the log shows an empty
        /// body.
        /// </summary>
        private static async Task<string> ReadRequestBodyAsync(HttpRequestMessage request)
        {
            if (request == null || request.Content == null)
            {
                return string.Empty;
            }

            return await request.Content.ReadAsStringAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Checks a successful response for an embedded error object. The empty catch ignores a
        /// body that is not such JSON, so plain or differently shaped bodies pass as success. Only
        /// a false status together with a non-blank error message throws.
        /// </summary>
        private static void ThrowIfErrorResponseBody(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return;
            }

            SnappMarketErrorResponse error = null;

            try
            {
                error = JsonConvert.DeserializeObject<SnappMarketErrorResponse>(body, JsonSettings);
            }
            catch
            {
            }

            if (error != null && !error.Status && error.Error != null && !string.IsNullOrWhiteSpace(error.Error.Message))
            {
                throw BuildApiException(HttpStatusCode.OK, body);
            }
        }

        /// <summary>
        /// Picks the exception type from the error code in the body, in a fixed order: specific
        /// order errors and access denied first, then the token-error code set, then a generic API
        /// exception. A body that is not valid JSON leaves code 0 and no message, so unless 0
        /// matches a checked code, the last branch uses the raw body as the message.
        /// </summary>
        private static Exception BuildApiException(HttpStatusCode statusCode, string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return new SnappMarketApiException(
                    statusCode,
                    body,
                    SnappMarketBusinessMessage.SnappMarketRequestFailed);
            }

            SnappMarketErrorResponse error = null;

            try
            {
                error = JsonConvert.DeserializeObject<SnappMarketErrorResponse>(body, JsonSettings);
            }
            catch
            {
            }

            var errorCode = error != null && error.Error != null ? error.Error.Code : 0;
            var errorMessage = error != null && error.Error != null ? error.Error.Message : null;

            if (errorCode == SnappMarketErrorCodes.OrderNotFound)
            {
                return new SnappMarketOrderNotFoundException(statusCode, body, errorMessage);
            }

            if (errorCode == SnappMarketErrorCodes.AlreadyAccepted)
            {
                return new SnappMarketOrderAlreadyAcceptedException(statusCode, body, errorMessage);
            }

            if (errorCode == SnappMarketErrorCodes.AlreadyRejected)
            {
                return new SnappMarketOrderAlreadyRejectedException(statusCode, body, errorMessage);
            }

            if (errorCode == SnappMarketErrorCodes.InvalidAction)
            {
                return new SnappMarketInvalidActionException(statusCode, body, errorMessage);
            }

            if (errorCode == SnappMarketErrorCodes.AccessDenied)
            {
                return new SnappMarketAccessDeniedException(statusCode, body, errorMessage);
            }

            // Token errors get their own exception type, which keeps the numeric code.
            if (SnappMarketErrorCodes.IsTokenError(errorCode))
            {
                return new SnappMarketTokenExpiredException(statusCode, body, errorCode, errorMessage);
            }

            // A parsed message is used both as the error text and as the argument to the localized
            // failure reason.
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return new SnappMarketApiException(
                    statusCode,
                    body,
                    errorCode,
                    errorMessage,
                    SnappMarketBusinessMessage.SnappMarketRequestFailedReason,
                    errorMessage);
            }

            // When no message was parsed, the whole body stands in for it, so the log and the
            // caller still see what the service returned.
            return new SnappMarketApiException(
                statusCode,
                body,
                errorCode,
                body,
                SnappMarketBusinessMessage.SnappMarketRequestFailedReason,
                body);
        }
    }

    /// <summary>
    /// Holder for the values GetSettings fills in. Each client has one instance, and every refresh
    /// overwrites it in place.
    /// </summary>
    internal class SnappSettings
    {
        public string AuthBaseUrl { get; set; }
        public string ApiBaseUrl { get; set; }
        public string BrokerUrl { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string VendorCode { get; set; }
        public string OrderReceiverHost { get; set; }
        public string Scope { get; set; }
        public string GrantType { get; set; }
        public int TimeoutSeconds { get; set; }
        public int RequestsPerSecond { get; set; }
        public int RequestsPerMinute { get; set; }
    }
}
