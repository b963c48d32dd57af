using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Sentry.Data;
using ErrorLevel = VellaTix.Sdk.Abstractions.Infrastructure.ErrorLevel;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Services.Implementations.HttpClientService (018):
    // builds GET (query string) and POST (JSON) requests under ApiVersion + TargetUrl and wraps the
    // answer, or the transport failure, in an ApiResponseWrapper.
    public class HttpClientService : IHttpClientService, IDisposable
    {
        private readonly HttpClient httpClient;

        private readonly IStringsService stringsService;
        private readonly IConnectionStateManager connectionStateManager;
        private readonly IHttpRequestService httpRequestHeadersService;
        private readonly JsonSerializerSettings defaultJsonSerializerSettings;
        private readonly IApiDataSerializer defaultDataSerializer;
        private readonly IUnknownErrorManager unknownErrorManager;
        private readonly ISentryClient sentryClient;
        private readonly ITokenManager tokenManager;

        private string apiBaseUrl = string.Empty;

        public HttpClientService(
            ILifetimeScope scope,
            IStringsService stringsService,
            IConnectionStateManager connectionStateManager,
            IHttpRequestService httpRequestHeadersService,
            IUnknownErrorManager unknownErrorManager,
            ISentryClient sentryClient,
            StandardJsonSerializerSettings standardJsonSerializerSettings,
            ITokenManager tokenManager)
        {
            this.stringsService = stringsService;
            this.connectionStateManager = connectionStateManager;
            this.httpRequestHeadersService = httpRequestHeadersService;
            this.unknownErrorManager = unknownErrorManager;
            this.sentryClient = sentryClient;
            this.tokenManager = tokenManager;

            defaultJsonSerializerSettings = standardJsonSerializerSettings;
            defaultDataSerializer = new ApiDataSerializer(standardJsonSerializerSettings);

            var handler = scope.ResolveOptional<HttpClientHandler>();

            if (handler != null)
            {
                handler.AutomaticDecompression = DecompressionMethods.GZip;
                httpClient = new HttpClient(handler, false);
            }
            else
            {
                httpClient = new HttpClient(new HttpClientHandler { AutomaticDecompression = DecompressionMethods.GZip });
            }

            httpClient.DefaultRequestHeaders.Accept.Clear();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip", 1.0));
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Accept-Charset", "UTF-8");
        }

        public string ApiBaseUrl => apiBaseUrl;

        public void SetApiBaseUrl(string apiBaseUrl)
        {
            this.apiBaseUrl = apiBaseUrl;
            httpClient.BaseAddress = new Uri(this.apiBaseUrl);
        }

        public void SetTimeout(TimeSpan timeout)
        {
            httpClient.Timeout = timeout;
        }

        public async Task<ApiResponseWrapper<TOut>> DoPostAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData)
            where TOut : ServiceResponse
        {
            requestData.CancellationToken?.ThrowIfCancellationRequested();

            var url = AddQueryParameter(AddQueryParameter(requestData.ApiVersion + requestData.TargetUrl, "$fields", requestData.Fields), "$fieldsFilter", requestData.FieldsFilter);
            using (var reqMsg = new HttpRequestMessage(HttpMethod.Post, url))
            {
                var dataSerializer = requestData.DataSerializer ?? defaultDataSerializer;
                using (reqMsg.Content = new StringContent(dataSerializer.ToPost(requestData.ApiRequestArgs), Encoding.UTF8, "application/json"))
                {
                    return await PerformRequestAsync<TOut>(reqMsg, requestData.AllowRepeat, requestData.JsonSerializerSettings, requestData.CancellationToken).ConfigureAwait(false);
                }
            }
        }

        public async Task<ApiResponseWrapper<TOut>> DoGetAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData)
            where TOut : ServiceResponse
        {
            requestData.CancellationToken?.ThrowIfCancellationRequested();

            var queryParams = (requestData.DataSerializer ?? defaultDataSerializer).ToGet(requestData.ApiRequestArgs, requestData.PropertiesMap, requestData.SerializerFuncs);
            var url = requestData.ApiVersion + requestData.TargetUrl;

            if (!string.IsNullOrWhiteSpace(queryParams))
            {
                url += (queryParams.StartsWith("?") ? "" : "?") + queryParams;
            }

            url = AddQueryParameter(AddQueryParameter(url, "$fields", requestData.Fields), "$fieldsFilter", requestData.FieldsFilter);

            using (var reqMsg = new HttpRequestMessage(HttpMethod.Get, url))
            {
                return await PerformRequestAsync<TOut>(reqMsg, requestData.AllowRepeat, requestData.JsonSerializerSettings, requestData.CancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<ApiResponseWrapper<TOut>> DoSendRequestAsync<TOut>(HttpRequestMessage reqMsg, ApiRequestData requestData)
            where TOut : ServiceResponse
        {
            requestData?.CancellationToken?.ThrowIfCancellationRequested();

            return await PerformRequestAsync<TOut>(reqMsg, requestData?.AllowRepeat ?? true, requestData?.JsonSerializerSettings, requestData?.CancellationToken).ConfigureAwait(false);
        }

        private static string AddQueryParameter(string url, string name, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return url;
            }

            return url + (url.Contains("?") ? "&" : "?") + name + "=" + WebUtility.UrlEncode(value);
        }

        private async Task<ApiResponseWrapper<TOut>> PerformRequestAsync<TOut>(HttpRequestMessage requestMessage, bool allowRepeat,
            JsonSerializerSettings jsonSerializerSettings, CancellationToken? cancellationToken)
            where TOut : ServiceResponse
        {
            cancellationToken?.ThrowIfCancellationRequested();

            var resp = new ApiResponseWrapper<TOut>()
            {
                InputRequestMessage = requestMessage,
                AllowRepeat = allowRepeat,
                JsonSerializerSettings = jsonSerializerSettings,
                WasRequestAuthenticated = string.IsNullOrWhiteSpace(tokenManager.Token)
            };

            try
            {
                if (!connectionStateManager.IsConnectedToInternet)
                {
                    resp.StatusCode = RequestStatusCode.NoConnection;
                    resp.StatusErrorMessage = stringsService.Format("sdk.noInternetConnection");
                    return resp;
                }

                if (requestMessage.Method == HttpMethod.Post && requestMessage.Content != null)
                {
                    resp.RequestStringContent = await requestMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
                }

                await SendMessageAsync(resp, requestMessage, jsonSerializerSettings, cancellationToken).ConfigureAwait(false);

                cancellationToken?.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException) when (cancellationToken == null || !cancellationToken.Value.IsCancellationRequested)
            {
                // HttpClient reports its own timeout as a cancellation.
                resp.StatusCode = RequestStatusCode.TimeoutException;
                resp.StatusErrorMessage = stringsService.Format("sdk.timeoutException");
            }
            catch (OperationCanceledException)
            {
                resp.StatusCode = RequestStatusCode.Cancelled;
                resp.StatusErrorMessage = stringsService.Format("sdk.operationCancelledException");
                throw;
            }
            catch (TimeoutException ex)
            {
                resp.StatusCode = RequestStatusCode.TimeoutException;
                resp.StatusErrorMessage = stringsService.Format("sdk.timeoutException");
                await LogSentryAsync(ex, requestMessage, ErrorLevel.Warning).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is WebException || ex is HttpRequestException)
            {
                resp.StatusCode = RequestStatusCode.WebException;
                resp.StatusErrorMessage = stringsService.Format("sdk.webException");
                await LogSentryAsync(ex, requestMessage, ErrorLevel.Warning).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is JsonSerializationException || ex is JsonReaderException)
            {
                resp.StatusCode = RequestStatusCode.SerializationException;
                await LogSentryAsync(ex, requestMessage, ErrorLevel.Error).ConfigureAwait(false);
            }
            catch (Exception unknownException)
            {
                resp.StatusCode = RequestStatusCode.UnknownError;
                await unknownErrorManager.HandleAsync(unknownException, resp).ConfigureAwait(false);
                await LogSentryAsync(unknownException, requestMessage, ErrorLevel.Warning).ConfigureAwait(false);
            }

            return resp;
        }

        private async Task SendMessageAsync<TOut>(ApiResponseWrapper<TOut> resp, HttpRequestMessage requestMessage,
            JsonSerializerSettings jsonSerializerSettings, CancellationToken? cancellationToken) where TOut : ServiceResponse
        {
            await httpRequestHeadersService.PrepareRequestMessageAsync(requestMessage).ConfigureAwait(false);

            var breadcrumbId = Guid.NewGuid().GetHashCode().ToString();
            sentryClient.AddTrail(new Breadcrumb("network.request", BreadcrumbType.Http)
            {
                Level = BreadcrumbLevel.Info,
                Message = "Network request - Request Message",
                Data = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "uuid", breadcrumbId },
                    { "url", requestMessage.RequestUri.ToString() },
                    { "method", requestMessage.Method.Method },
                }
            });

            var sw = Stopwatch.StartNew();
            using (var responseMessage = await httpClient.SendAsync(requestMessage, cancellationToken ?? CancellationToken.None).ConfigureAwait(false))
            {
                sw.Stop();

                sentryClient.AddTrail(new Breadcrumb("network.response", BreadcrumbType.Http)
                {
                    Level = BreadcrumbLevel.Info,
                    Message = "Network request - Response Message",
                    Data = new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "uuid", breadcrumbId },
                        { "url", requestMessage.RequestUri.ToString() },
                        { "status_code", responseMessage.StatusCode.ToString() },
                        { "duration", sw.Elapsed.ToString() }
                    }
                });

                resp.ResponseHeaders = responseMessage.Headers;
                resp.HttpStatusCode = responseMessage.StatusCode;

                if (responseMessage.IsSuccessStatusCode)
                {
                    resp.StatusCode = RequestStatusCode.Success;
                    resp.ApiResponse = await DeserializeResponseAsync<TOut>(responseMessage, jsonSerializerSettings).ConfigureAwait(false);
                    return;
                }

                resp.StatusCode = RequestStatusCode.HttpError;
                resp.StatusErrorMessage = HttpErrorTranslator.GetErrorMsgForHttpCode(resp.HttpStatusCode, stringsService);

                // The backend may still send a ServiceResponse with a message to show.
                try
                {
                    resp.ApiResponse = await DeserializeResponseAsync<TOut>(responseMessage, jsonSerializerSettings).ConfigureAwait(false);
                    if (resp.HttpStatusCode != HttpStatusCode.NotFound || !string.IsNullOrWhiteSpace(resp.ApiResponse?.Result?.DisplayMessage))
                    {
                        resp.StatusErrorMessage = resp.ApiResponse?.Result?.DisplayMessage ?? resp.StatusErrorMessage;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private async Task<TOut> DeserializeResponseAsync<TOut>(HttpResponseMessage responseMessage, JsonSerializerSettings jsonSerializerSettings)
            where TOut : ServiceResponse
        {
            using (var stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
            using (var reader = new StreamReader(stream))
            using (var json = new JsonTextReader(reader))
            {
                var ser = JsonSerializer.Create(jsonSerializerSettings ?? defaultJsonSerializerSettings);
                return ser.Deserialize<TOut>(json);
            }
        }

        private async Task LogSentryAsync(Exception exception, HttpRequestMessage requestMessage, ErrorLevel errorLevel)
        {
            try
            {
                exception.Data["Request method"] = requestMessage.Method.Method;
                exception.Data["Request URI"] = requestMessage.RequestUri?.GetLeftPart(UriPartial.Path) ?? requestMessage.RequestUri?.ToString();
                await sentryClient.CaptureAsync(new SentryEvent(exception, errorLevel)).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Failed to log the error; nothing else can be done.
            }
        }

        public void Dispose()
        {
            httpClient.Dispose();
        }
    }
}
