/*
 * Sends JSON requests to a backend over one shared HttpClient and reports failures inside
 * PerformRequestAsync as status codes on an ApiResponseWrapper, not as exceptions. Cancellation
 * through the caller's token is the exception to this. DoPostAsync and DoGetAsync build a relative
 * URL from the request data, and the DoSendRequestAsync overloads take a ready message. All of
 * them go through PerformRequestAsync, which checks connectivity, calls SendMessageAsync and maps
 * each exception type to a RequestStatusCode. SendMessageAsync lets the header service prepare the
 * message, records paired Sentry breadcrumbs around the send, and deserializes both success and
 * error bodies. SetApiBaseUrl and SetTimeout configure the shared client and belong before the
 * first request.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Autofac;
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Exceptions;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Sdk.Portable.Sentry.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ApiDataSerializer = VellaTix.Sdk.Portable.Services.Implementations.ApiDataSerializer;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Implements both the Dordenor and the VellaTix client interfaces; the VellaTix members
    /// further down only cast and forward to the Dordenor ones, so both share the same HttpClient,
    /// headers and logging.
    /// </summary>
    public class HttpClientService : IHttpClientService, VellaTix.Sdk.Abstractions.Services.IHttpClientService, IDisposable
    {
        #region Private fields

        /// <summary>
        /// Created once in the constructor and reused for every request, so default headers,
        /// BaseAddress and Timeout apply to all calls until Dispose.
        /// </summary>
        private HttpClient httpClient;

        private readonly IStringsService stringsService;
        private readonly IConnectionStateManager connectionStateManager;
        private readonly IHttpRequestService httpRequestHeadersService;
        /// <summary>
        /// Used by DeserializeResponseAsync whenever a request passes no serializer settings of its
        /// own.
        /// </summary>
        private readonly JsonSerializerSettings defaultJsonSerializerSettings;
        private readonly IUnknownErrorManager unknownErrorManager;
        private readonly ISentryClient sentryClient;
        private readonly ITokenManager tokenManager;

        #endregion

        #region Private methods

        /// <summary>
        /// Throws NoConnectionException, which PerformRequestAsync catches and turns into
        /// RequestStatusCode.NoConnection without logging to Sentry.
        /// </summary>
        private void CheckInternetConnection()
        {
            if (!connectionStateManager.IsConnectedToInternet)
            {
                throw new NoConnectionException();
            }
        }

        /// <summary>
        /// Adds the HTTP method and the URI to the exception's Data and sends it to Sentry at the
        /// given level; the null guards and the catch-all keep logging from ever replacing the
        /// original failure.
        /// </summary>
        private async Task LogSentryAsync(Exception exception, HttpRequestMessage requestMessage, ErrorLevel errorLevel)
        {
            if (exception == null || requestMessage == null)
            {
                return;
            }

            try
            {
                var queryIndex = requestMessage.RequestUri.AbsoluteUri.IndexOf('?');
                exception.Data.Add("Request method", requestMessage.Method.Method.ToString());
                exception.Data.Add("Request URI", queryIndex >= 0 && queryIndex < requestMessage.RequestUri.AbsoluteUri.Length - 1 ? requestMessage.RequestUri.AbsoluteUri.Substring(0, queryIndex) : requestMessage.RequestUri.AbsoluteUri);

                await exception.SendToSentryAsync(errorLevel).ConfigureAwait(false);
            }
            catch (Exception)
            {
                //Failed to log error - STH else cannot be done
            }
        }

        /// <summary>
        /// Records the outgoing request as a Sentry breadcrumb; rand is written as "uuid" so this
        /// entry can be matched with the response breadcrumb that LogBreadcrumbAfterRequest writes
        /// for the same call.
        /// </summary>
        private async Task LogBreadcrumbBeforeRequestAsync(HttpRequestMessage requestMessage, int rand)
        {
            if (requestMessage == null)
            {
                return;
            }

            try
            {
                var breadcrumb = new Breadcrumb("network.request", BreadcrumbType.Http)
                {
                    Level = BreadcrumbLevel.Info,
                    Message = "Network request - Request Message",
                    Data = new System.Collections.Generic.Dictionary<string, string>
                    {
                        {"uuid", rand.ToString()},
                        {"url", requestMessage.RequestUri.ToString()},
                        {"method", requestMessage.Method.Method},
                    }
                };

                // Only POST bodies are read into the breadcrumb; GET requests built here carry
                // their data in the URL, which is already recorded.
                if (requestMessage.Content != null && requestMessage.Method == HttpMethod.Post)
                {
                    breadcrumb.Data.Add("content", await requestMessage.Content.ReadAsStringAsync());
                }

                sentryClient.AddTrail(breadcrumb);
            }
            catch (Exception)
            {
                //Failed to log error - STH else cannot be done
            }
        }

        /// <summary>
        /// Pairs with LogBreadcrumbBeforeRequestAsync through the same rand value and adds the
        /// status code, reason phrase and the time the send took.
        /// </summary>
        private void LogBreadcrumbAfterRequest(HttpRequestMessage requestMessage, HttpResponseMessage responseMessage, int rand, TimeSpan duration)
        {
            if (requestMessage == null || responseMessage == null)
            {
                return;
            }

            try
            {
                var breadcrumb = new Breadcrumb("network.response", BreadcrumbType.Http)
                {
                    Level = BreadcrumbLevel.Info,
                    Message = "Network request - Response Message",
                    Data = new System.Collections.Generic.Dictionary<string, string>
                    {
                        {"uuid", rand.ToString()},
                        {"url", requestMessage.RequestUri.ToString()},
                        {"method", requestMessage.Method.Method},
                        {"status_code", responseMessage.StatusCode.ToString()},
                        {"reason", responseMessage.ReasonPhrase},
                        {"duration", duration.ToString()}
                    }
                };

                sentryClient.AddTrail(breadcrumb);
            }
            catch (Exception)
            {
                //Failed to log error - STH else cannot be done
            }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Copies the dependencies and builds the shared HttpClient with JSON, gzip and UTF-8
        /// defaults that every request inherits.
        /// </summary>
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

            // The handler is optional in the Autofac scope; when none is registered, HttpClient
            // uses its own default handler and gzip decompression is not switched on here.
            var handler = scope.ResolveOptional<HttpClientHandler>();

            if (handler != null)
            {
                handler.AutomaticDecompression = DecompressionMethods.GZip;

                // Passing false keeps the client from disposing the resolved handler, so the
                // handler's lifetime stays with the container that supplied it.
                httpClient = new HttpClient(handler, false);
            }
            else
            {
                httpClient = new HttpClient();
            }
            
            // Clearing first leaves application/json as the only Accept value.
            httpClient.DefaultRequestHeaders.Accept.Clear();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip", 1.0));
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Accept-Charset", "UTF-8");
        }

        #endregion

        #region Implementation of IService

        /// <summary>
        /// Holds the last value given to SetApiBaseUrl and is exposed through ApiBaseUrl; it stays
        /// empty until that method is called.
        /// </summary>
        private string apiBaseUrl = string.Empty;

        /// <summary>
        /// The request builders below produce relative URLs such as ApiVersion + TargetUrl, which
        /// HttpClient resolves against this BaseAddress. new Uri throws for an empty or relative
        /// string, and HttpClient refuses to change BaseAddress once it has started sending.
        /// </summary>
        public void SetApiBaseUrl(string apiBaseUrl)
        {
            this.apiBaseUrl = apiBaseUrl;

            httpClient.BaseAddress = new Uri(this.apiBaseUrl);
        }

        /// <summary>
        /// HttpClient also refuses a new Timeout after the first request. When the timeout elapses,
        /// the send ends in an OperationCanceledException that PerformRequestAsync reports as
        /// RequestStatusCode.TimeoutException.
        /// </summary>
        public void SetTimeout(TimeSpan timeout)
        {
            httpClient.Timeout = timeout;
        }

        #endregion

        #region Implementation of IHttpClientService

        /// <summary>
        /// Serializes ApiRequestArgs into a UTF-8 JSON body with the request's own serializer or a
        /// new ApiDataSerializer. It posts the body to ApiVersion + TargetUrl with the $fields and
        /// $fieldsFilter query parameters added.
        /// </summary>
        public async Task<ApiResponseWrapper<TOut>> DoPostAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData)
            where TOut : ServiceResponse
        {
            requestData.CancellationToken?.ThrowIfCancellationRequested();

            var url = requestData.ApiVersion + requestData.TargetUrl;
            url = url.AddQueryParameterToUrl("$fields", requestData.Fields);
            url = url.AddQueryParameterToUrl("$fieldsFilter", requestData.FieldsFilter);
            using (var reqMsg = new HttpRequestMessage(HttpMethod.Post, url))
            {
                var dataSerializer = (requestData.DataSerializer ?? new ApiDataSerializer());
                // The content and the message stay alive until PerformRequestAsync returns,
                // because it reads the content again after the send to fill RequestStringContent.
                using (reqMsg.Content = new StringContent(dataSerializer.ToPost(requestData.ApiRequestArgs), Encoding.UTF8, "application/json"))
                {
                    return await PerformRequestAsync<TOut>(reqMsg, requestData.RequestId, requestData.AllowRepeat, requestData.JsonSerializerSettings, requestData.CancellationToken).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Turns ApiRequestArgs into a query string through ToGet, using the request's
        /// PropertiesMap and SerializerFuncs, then adds the $fields and $fieldsFilter parameters
        /// and sends a GET.
        /// </summary>
        public async Task<ApiResponseWrapper<TOut>> DoGetAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData)
            where TOut : ServiceResponse
        {
            requestData.CancellationToken?.ThrowIfCancellationRequested();

            var queryParams = (requestData.DataSerializer ?? new ApiDataSerializer()).ToGet(requestData.ApiRequestArgs, requestData.PropertiesMap, requestData.SerializerFuncs);
            var url = requestData.ApiVersion + requestData.TargetUrl;
            
            // A "?" is inserted only when the serializer did not start with one: "a=1" turns
            // "v1/items" into "v1/items?a=1", and "?a=1" gives the same result.
            if (!string.IsNullOrWhiteSpace(queryParams))
            {
                url += (queryParams.StartsWith("?") ? "" : "?") + queryParams;
            }

            url = url.AddQueryParameterToUrl("$fields", requestData.Fields);
            url = url.AddQueryParameterToUrl("$fieldsFilter", requestData.FieldsFilter);

            using (var reqMsg = new HttpRequestMessage(HttpMethod.Get, url))
            {
                return await PerformRequestAsync<TOut>(reqMsg, requestData.RequestId, requestData.AllowRepeat, requestData.JsonSerializerSettings, requestData.CancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// For callers that build their own HttpRequestMessage; null settings make
        /// DeserializeResponseAsync fall back to the default serializer settings.
        /// </summary>
        public async Task<ApiResponseWrapper<TOut>> DoSendRequestAsync<TOut>(HttpRequestMessage reqMsg, Guid requestId, bool allowRepeat, CancellationToken? cancellationToken = null)
            where TOut : ServiceResponse
        {
            cancellationToken?.ThrowIfCancellationRequested();

            return await PerformRequestAsync<TOut>(reqMsg, requestId, allowRepeat, null, cancellationToken).ConfigureAwait(false);
        }

        public async Task<ApiResponseWrapper<TOut>> DoSendRequestAsync<TOut>(HttpRequestMessage reqMsg, Guid requestId, bool allowRepeat, JsonSerializerSettings jsonSerializerSettings, CancellationToken? cancellationToken = null)
            where TOut : ServiceResponse
        {
            cancellationToken?.ThrowIfCancellationRequested();

            return await PerformRequestAsync<TOut>(reqMsg, requestId, allowRepeat, jsonSerializerSettings, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Central path for every request. It records whether a token was present before sending,
        /// runs the send, and converts each known exception type into a status code and a localized
        /// message on the returned wrapper.
        /// </summary>
        private async Task<ApiResponseWrapper<TOut>> PerformRequestAsync<TOut>(HttpRequestMessage requestMessage, Guid requestId, bool allowRepeat,
            JsonSerializerSettings jsonSerializerSettings, CancellationToken? cancellationToken = null)
            where TOut : ServiceResponse
        {
            cancellationToken?.ThrowIfCancellationRequested();

            var resp = new ApiResponseWrapper<TOut>()
            {
                InputRequestMessage = requestMessage,
                AllowRepeat = allowRepeat,
                JsonSerializerSettings = jsonSerializerSettings,
                WasRequestAuthenticated = !string.IsNullOrWhiteSpace(this.tokenManager.Token)
            };

            try
            {
                CheckInternetConnection();

                // This source is handed to SendMessageAsync only as a token for when the caller
                // passed none; nothing here cancels it, so such a request ends only by completing
                // or by the client's Timeout.
                using (var cancellationTokenSource = new CancellationTokenSource())
                {
                    await SendMessageAsync(cancellationTokenSource, resp, requestMessage, requestId,
                        jsonSerializerSettings, cancellationToken).ConfigureAwait(false);

                    // A cancellation that arrives during the send still aborts the request even if
                    // the send itself completed.
                    cancellationToken?.ThrowIfCancellationRequested();
                }

                //Logs content of POST request string
                if (requestMessage.Method == HttpMethod.Post && requestMessage.Content != null)
                {
                    resp.RequestStringContent = await requestMessage.Content.ReadAsStringAsync();
                }
            }
            catch (OperationCanceledException ex1) when (cancellationToken?.IsCancellationRequested ?? false)
            {
                resp.StatusCode = RequestStatusCode.Cancelled;
                resp.StatusErrorMessage = stringsService.Format("sdk.operationCancelledException");

                if (cancellationToken != null)
                {
                    throw ex1;
                }
            }
            catch (ObjectDisposedException)
            {
                resp.StatusCode = RequestStatusCode.InterruptedByUser;
            }
            catch (Exception ex2) when (ex2 is TimeoutException || ex2 is OperationCanceledException)
            {
                resp.StatusCode = RequestStatusCode.TimeoutException;
                resp.StatusErrorMessage = stringsService.Format("sdk.timeoutException");

                await LogSentryAsync(ex2, requestMessage, ErrorLevel.Warning).ConfigureAwait(false);
            }
            catch (WebException ex3)
            {
                resp.StatusCode = RequestStatusCode.WebException;
                resp.StatusErrorMessage = stringsService.Format("sdk.webException");

                await LogSentryAsync(ex3, requestMessage, ErrorLevel.Warning).ConfigureAwait(false);
            }
            catch (JsonSerializationException ex4)
            {
                resp.StatusCode = RequestStatusCode.SerializationException;

                await LogSentryAsync(ex4, requestMessage, ErrorLevel.Error).ConfigureAwait(false);
            }
            catch (JsonReaderException ex5)
            {
                resp.StatusCode = RequestStatusCode.SerializationException;

                await LogSentryAsync(ex5, requestMessage, ErrorLevel.Error).ConfigureAwait(false);
            }
            catch (NoConnectionException)
            {
                resp.StatusCode = RequestStatusCode.NoConnection;
                resp.StatusErrorMessage = stringsService.Format("sdk.noInternetConnection");
            }
            catch (Exception unknownException)
            {
                //Handle any other exception
                await unknownErrorManager.HandleAsync<TOut>(unknownException, resp).ConfigureAwait(false);

                await LogSentryAsync(unknownException, requestMessage, ErrorLevel.Warning).ConfigureAwait(false);
            }

            return resp;
        }
        #endregion

        #region Implementation of the VellaTix IHttpClientService: the same requests, wrapped as VellaTix reads them

        /// <summary>
        /// Casts the VellaTix request data to the Dordenor type, runs the same POST path and casts
        /// the wrapper back, so both interfaces share every step above.
        /// </summary>
        async Task<VellaTix.Sdk.Abstractions.Data.ApiResponseWrapper<TOut>> VellaTix.Sdk.Abstractions.Services.IHttpClientService.DoPostAsync<TArgs, TOut>(VellaTix.Sdk.Abstractions.Data.ApiRequestData<TArgs> requestData)
        {
            return (VellaTix.Sdk.Abstractions.Data.ApiResponseWrapper<TOut>)await DoPostAsync<TArgs, TOut>((ApiRequestData<TArgs>)requestData).ConfigureAwait(false);
        }

        async Task<VellaTix.Sdk.Abstractions.Data.ApiResponseWrapper<TOut>> VellaTix.Sdk.Abstractions.Services.IHttpClientService.DoGetAsync<TArgs, TOut>(VellaTix.Sdk.Abstractions.Data.ApiRequestData<TArgs> requestData)
        {
            return (VellaTix.Sdk.Abstractions.Data.ApiResponseWrapper<TOut>)await DoGetAsync<TArgs, TOut>((ApiRequestData<TArgs>)requestData).ConfigureAwait(false);
        }

        /// <summary>
        /// A null requestData falls back to a fresh request id, repeating allowed, default
        /// serializer settings and no cancellation token.
        /// </summary>
        async Task<VellaTix.Sdk.Abstractions.Data.ApiResponseWrapper<TOut>> VellaTix.Sdk.Abstractions.Services.IHttpClientService.DoSendRequestAsync<TOut>(HttpRequestMessage reqMsg, VellaTix.Sdk.Abstractions.Data.ApiRequestData requestData)
        {
            return (VellaTix.Sdk.Abstractions.Data.ApiResponseWrapper<TOut>)await DoSendRequestAsync<TOut>(reqMsg, requestData?.RequestId ?? Guid.NewGuid(), requestData?.AllowRepeat ?? true, requestData?.JsonSerializerSettings, requestData?.CancellationToken).ConfigureAwait(false);
        }

        #endregion

        #region Send to server

        /// <summary>
        /// Performs one HTTP exchange and writes the outcome into resp: headers, HTTP status, and
        /// either the parsed body or an error message. Exceptions are left for PerformRequestAsync
        /// to classify.
        /// </summary>
        private async Task SendMessageAsync<TOut>(CancellationTokenSource cancellationTokenSource,
            ApiResponseWrapper<TOut> resp,
            HttpRequestMessage requestMessage,
            Guid requestId,
            JsonSerializerSettings jsonSerializerSettings,
            CancellationToken? taskCancellationToken = null) where TOut: ServiceResponse
        {
            taskCancellationToken?.ThrowIfCancellationRequested();

            // A per-call random id that links the before and after breadcrumbs; it is separate
            // from requestId.
            Int32 rand = Guid.NewGuid().GetHashCode();
            // This might be not the best idea but sometimes we can have io-related issues when trying to read Content in unknown time
            // We need to know all the time what message was sent
            await httpRequestHeadersService.PrepareRequestMessageAsync(requestMessage);
            await LogBreadcrumbBeforeRequestAsync(requestMessage, rand).ConfigureAwait(false);

            taskCancellationToken?.ThrowIfCancellationRequested();
            
            // Times only SendAsync; the finally block stops the watch even when the send throws,
            // though the elapsed time is logged only after a response arrives.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            HttpResponseMessage responseMessage;

            try
            {
                // Without a caller token, the local source's token is used.
                responseMessage = await httpClient.SendAsync(requestMessage, taskCancellationToken ?? cancellationTokenSource.Token).ConfigureAwait(false);
            }
            finally
            {
                sw.Stop();
            }

            taskCancellationToken?.ThrowIfCancellationRequested();

            LogBreadcrumbAfterRequest(requestMessage, responseMessage, rand, sw.Elapsed);

            resp.ResponseHeaders = responseMessage.Headers;

            resp.HttpStatusCode = responseMessage.StatusCode;

            // A 2xx status does not mean the backend accepted the call: a parsed Result with
            // Success set to false is still returned as the response and is only logged as a
            // BackendApiException.
            if (responseMessage.IsSuccessStatusCode)
            {
                resp.ApiResponse = await DeserializeResponseAsync<TOut>(responseMessage, jsonSerializerSettings);

                taskCancellationToken?.ThrowIfCancellationRequested();

                if (resp.ApiResponse != null && resp.ApiResponse.Result != null && !resp.ApiResponse.Result.Success)
                {
                    await LogSentryAsync(new BackendApiException(resp.ApiResponse.Result.Code, resp.ApiResponse.Result.MessageCodename), requestMessage, ErrorLevel.Warning).ConfigureAwait(false);

                    taskCancellationToken?.ThrowIfCancellationRequested();
                }

                // Returning here skips the error handling below, so StatusCode keeps whatever the
                // wrapper was created with.
                responseMessage.Dispose();
                return;
            }

            //Handle StatusCode different ! 200
            resp.StatusCode = RequestStatusCode.HttpError;
            // The translator's message is the fallback; the body parsing below may replace it with
            // the backend's DisplayMessage.
            resp.StatusErrorMessage = HttpErrorTranslator.GetErrorMsgForHttpCode(resp.HttpStatusCode, stringsService);

            // tendle try-catch je tu pridany kvuli pripadu, kdy backend vrati stauts error nejakeho MicroSoftim namespacu
            // v tomhle pripade se nepodari deserializovat odpoved a smrdi to errorem
            try
            {
                resp.ApiResponse = await DeserializeResponseAsync<TOut>(responseMessage, jsonSerializerSettings);
                // For any status other than 404, the message is taken from the body. A 404 keeps
                // the translated text unless the body carries a non-blank DisplayMessage, so a
                // plain 404 from a missing route still reads as "not found".
                if (resp.HttpStatusCode != HttpStatusCode.NotFound || (resp.HttpStatusCode == HttpStatusCode.NotFound && resp.ApiResponse != null && !string.IsNullOrWhiteSpace(resp.ApiResponse.Result.DisplayMessage)))
                {
                    resp.StatusErrorMessage = resp.ApiResponse.Result.DisplayMessage;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Streams the body straight into the serializer, using the request's settings or the
        /// injected defaults; an empty body yields null.
        /// </summary>
        private async Task<TOut> DeserializeResponseAsync<TOut>(HttpResponseMessage responseMessage, JsonSerializerSettings jsonSerializerSettings)
            where TOut : ServiceResponse
        {
            // check also JsonReader.DateParseHandling=DateParseHandling.None when dealing with dates!
            TOut output = null;
            try
            {
                using (var stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                using (var reader = new StreamReader(stream))
                using (var json = new JsonTextReader(reader))
                {
                    var ser = JsonSerializer.Create(jsonSerializerSettings ?? defaultJsonSerializerSettings);
                    output = ser.Deserialize<TOut>(json);
                }
            }
            catch (JsonReaderException jre)
            {
                // Reading the content again works because SendAsync buffers the whole response by
                // default; the raw text is attached to the exception so the Sentry report shows
                // what failed to parse.
                jre.Data.Add("InputString", await responseMessage.Content.ReadAsStringAsync());
                throw jre;
            }

            return output;
        }
        #endregion

        /// <summary>
        /// Returns the string last passed to SetApiBaseUrl, or an empty string before that.
        /// </summary>
        public string ApiBaseUrl => apiBaseUrl;

        #region IDisposable Support

        /// <summary>
        /// Makes repeated Dispose calls harmless; only the first call reaches Clean.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Standard dispose pattern: managed cleanup runs, and finalization is suppressed because
        /// there is nothing left for it to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    Clean();
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Disposes only the HttpClient; with the resolved handler created with disposeHandler set
        /// to false, that handler is left to its owner. Overrides can release more.
        /// </summary>
        protected virtual void Clean()
        {
            httpClient.Dispose();
        }

        #endregion
    }
}
