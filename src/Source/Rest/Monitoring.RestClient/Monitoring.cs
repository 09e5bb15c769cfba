/*
 * Turns calls on the monitoring REST service into typed async methods. Every public method first
 * refuses null required arguments with ValidationException (and runs Validate on a MessageThread),
 * then hands SendAsync an HTTP method, an optional JSON body text and a path template with its
 * parameters. SendAsync builds the escaped URI under BaseUri, applies custom headers, sends
 * through the HttpClient inherited from ServiceClient, and turns any non-success status into
 * HttpOperationException carrying the request and response. The two create calls get their JSON
 * body deserialized to string with SerializationSettings; every other call gets the open response
 * stream to read itself.
 */
namespace Monitoring
{
    using Microsoft.Rest;
    using Microsoft.Rest.Serialization;
    using Models;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Client of the monitoring service: sessions, message threads and their messages.
    /// </summary>
    public partial class Monitoring : ServiceClient<Monitoring>, IMonitoring
    {
        /// <summary>
        /// The base URI of the service.
        /// </summary>
        public System.Uri BaseUri { get; set; }

        /// <summary>
        /// Json serialization settings of the request and response bodies.
        /// </summary>
        public JsonSerializerSettings SerializationSettings { get; private set; }

        /// <summary>
        /// Initializes a new instance of the Monitoring class.
        /// </summary>
        /// <param name='baseUri'>
        /// The base URI of the service.
        /// </param>
        public Monitoring(System.Uri baseUri)
        {
            BaseUri = baseUri;
            // Dates are written as ISO 8601 text converted to UTC, and properties holding null are
            // left out of the JSON instead of being written as null. Null items inside a list are
            // still written, so a scalar list such as [1.5, null] keeps its gap.
            SerializationSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                NullValueHandling = NullValueHandling.Ignore
            };
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<string>> CreateThreadWithHttpMessagesAsync(string thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only null is refused; an empty string passes and is formatted into an empty segment,
            // giving the path sessions/ .
            if (thread == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "thread");
            }
            // This is a PUT with no body. The response is read as JSON and deserialized to string,
            // so a quoted id in the body comes back as the bare id.
            return await SendAsync<string>(HttpMethod.Put, null, customHeaders, cancellationToken, "sessions/{0}", thread).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<string>> CreateMessageThreadWithHttpMessagesAsync(MessageThread thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (thread == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "thread");
            }
            // Validate runs after the null check and before serialization, so a thread that fails
            // it throws and no request is built or sent.
            thread.Validate();
            // Because the settings ignore nulls, an unset property such as _id is absent from the
            // posted JSON rather than sent as null.
            return await SendAsync<string>(HttpMethod.Post, SafeJsonConvert.SerializeObject(thread, SerializationSettings), customHeaders, cancellationToken, "messagethreads").ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<Stream>> PublishMessageWithHttpMessagesAsync(string thread, string messages, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (thread == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "thread");
            }
            if (messages == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "messages");
            }
            // The messages text goes out as the body unchanged, not serialized again, so it must
            // already be JSON such as [{"n":1}]. SendAsync still labels it application/json.
            return await SendAsync<Stream>(HttpMethod.Post, messages, customHeaders, cancellationToken, "sessions/{0}/messages", thread).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<Stream>> PublishMessagesWithHttpMessagesAsync(MessageSet messageSet, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (messageSet == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "messageSet");
            }
            // The path carries no id, so the target thread has to travel inside the serialized
            // set.
            return await SendAsync<Stream>(HttpMethod.Post, SafeJsonConvert.SerializeObject(messageSet, SerializationSettings), customHeaders, cancellationToken, "messages").ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<Stream>> PublishGlobalMessagesWithHttpMessagesAsync(string thread, string messages, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (thread == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "thread");
            }
            if (messages == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "messages");
            }
            // Same shape as PublishMessage, but posted under the global/ path.
            return await SendAsync<Stream>(HttpMethod.Post, messages, customHeaders, cancellationToken, "global/{0}/messages", thread).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<Stream>> GetMessageThreadWithHttpMessagesAsync(string thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (thread == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "thread");
            }
            // The thread document comes back as an unread stream; the caller parses it.
            return await SendAsync<Stream>(HttpMethod.Get, null, customHeaders, cancellationToken, "messagethreads/{0}", thread).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<Stream>> GetMessageThreadsWithHttpMessagesAsync(string session, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (session == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "session");
            }
            return await SendAsync<Stream>(HttpMethod.Get, null, customHeaders, cancellationToken, "sessions/{0}/messagethreads", session).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<Stream>> GetAllMessagesWithHttpMessagesAsync(string thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (thread == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "thread");
            }
            // The response is the raw stream of the thread's messages.
            return await SendAsync<Stream>(HttpMethod.Get, null, customHeaders, cancellationToken, "threads/{0}/messages", thread).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<Stream>> GetAllMessagesAsTextWithHttpMessagesAsync(string thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (thread == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "thread");
            }
            // Same thread lookup as GetAllMessages, under the /text path; the stream is returned
            // unparsed.
            return await SendAsync<Stream>(HttpMethod.Get, null, customHeaders, cancellationToken, "threads/{0}/messages/text", thread).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<Stream>> GetLastMessagesWithHttpMessagesAsync(string thread, int count, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (thread == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "thread");
            }
            // The count is not checked here and is formatted with the invariant culture, so thread
            // t1 with count 5 gives threads/t1/messages/last/5.
            return await SendAsync<Stream>(HttpMethod.Get, null, customHeaders, cancellationToken, "threads/{0}/messages/last/{1}", thread, count).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<HttpOperationResponse<Stream>> GetNextMessagesWithHttpMessagesAsync(string thread, int count, long pos, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (thread == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "thread");
            }
            // The parameters fill {0}, {1} and {2} in order, so thread t1, count 2 and pos 1 give
            // threads/t1/messages/next/2/1.
            return await SendAsync<Stream>(HttpMethod.Get, null, customHeaders, cancellationToken, "threads/{0}/messages/next/{1}/{2}", thread, count, pos).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends one request and answers its response: a Stream body left open, or
        /// else the JSON body read as T.
        /// </summary>
        /// <param name='method'>
        /// The HTTP method.
        /// </param>
        /// <param name='_requestContent'>
        /// The JSON body, or null for none.
        /// </param>
        /// <param name='customHeaders'>
        /// Headers that will be added to request.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <param name='path'>
        /// The path under BaseUri, with {0}, {1}... for the escaped path parameters.
        /// </param>
        /// <param name='pathParameters'>
        /// The path parameters.
        /// </param>
        /// <exception cref="HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        private async Task<HttpOperationResponse<T>> SendAsync<T>(HttpMethod method, string _requestContent, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, string path, params object[] pathParameters)
        {
            // BaseUri is read on each call, so setting it later redirects the following requests;
            // it must not be null.
            var _baseUrl = BaseUri.AbsoluteUri;
            // Each parameter is made text with the invariant culture and then escaped on its own.
            // A thread "a b/c" becomes a%20b%2Fc, so a slash, ? or # inside an id cannot split the
            // path or start a query or fragment.
            var _path = string.Format(path, pathParameters.Select(p => System.Uri.EscapeDataString(Convert.ToString(p, CultureInfo.InvariantCulture))).ToArray());
            var _httpRequest = new HttpRequestMessage(method, new System.Uri(new System.Uri(_baseUrl + (_baseUrl.EndsWith("/") ? "" : "/")), _path));
            if (customHeaders != null)
            {
                foreach (var _header in customHeaders)
                {
                    // Header collections compare names without regard to case, while the
                    // dictionary does not. So with keys "X-Id" and "x-id", Remove makes the later
                    // one replace the earlier instead of adding to it.
                    _httpRequest.Headers.Remove(_header.Key);
                    // TryAddWithoutValidation skips format checks. It returns false, and the
                    // header is dropped, for names that belong on the content such as
                    // Content-Type.
                    _httpRequest.Headers.TryAddWithoutValidation(_header.Key, _header.Value);
                }
            }
            // A null body means no content at all, so GETs and the PUT of CreateThread carry no
            // Content-Type. An empty string would still send an empty JSON-typed body.
            if (_requestContent != null)
            {
                _httpRequest.Content = new StringContent(_requestContent, Encoding.UTF8);
                // StringContent defaults to text/plain, so the media type is replaced here with
                // JSON in UTF-8.
                _httpRequest.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json; charset=utf-8");
            }
            // Checking here makes an already cancelled token throw OperationCanceledException
            // before any network call. HttpClient.SendAsync then observes the token while the
            // request runs.
            cancellationToken.ThrowIfCancellationRequested();
            var _httpResponse = await HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (!_httpResponse.IsSuccessStatusCode)
            {
                var ex = new HttpOperationException(string.Format("Operation returned an invalid status code '{0}'", _httpResponse.StatusCode));
                // The error body is read fully into a string before the response is disposed, so
                // its text stays with the exception.
                var _responseContent = _httpResponse.Content == null ? string.Empty : await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                ex.Request = new HttpRequestMessageWrapper(_httpRequest, _requestContent);
                ex.Response = new HttpResponseMessageWrapper(_httpResponse, _responseContent);
                // Both messages are disposed before throwing; the exception keeps the wrappers
                // built above and the content strings read from them.
                _httpRequest.Dispose();
                _httpResponse.Dispose();
                throw ex;
            }
            // On success neither the request nor the response is disposed here; the caller owns
            // them through the returned result, and a Stream body stays readable only while the
            // response lives.
            var _result = new HttpOperationResponse<T>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Only T = Stream exactly takes this path. Its body is the live response content,
            // handed back unread.
            if (typeof(T) == typeof(Stream))
            {
                _result.Body = (T)(object)await _httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false);
            }
            else
            {
                // Any other T reads the whole body as JSON with the shared settings; for T =
                // string, a body of "abc" in quotes yields abc.
                _result.Body = SafeJsonConvert.DeserializeObject<T>(await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false), SerializationSettings);
            }
            return _result;
        }
    }
}
