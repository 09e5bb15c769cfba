namespace Monitoring
{
    using Microsoft.Rest;
    using Models;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// The monitoring service's operations.
    /// </summary>
    public partial interface IMonitoring : System.IDisposable
    {
        /// <summary>
        /// Creates a new session if not already present.
        /// </summary>
        Task<HttpOperationResponse<string>> CreateThreadWithHttpMessagesAsync(string thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Creates a new message thread.
        /// </summary>
        Task<HttpOperationResponse<string>> CreateMessageThreadWithHttpMessagesAsync(MessageThread thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Publishes a message for the given session.
        /// </summary>
        Task<HttpOperationResponse<Stream>> PublishMessageWithHttpMessagesAsync(string thread, string messages, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Publishes a global message that is not bound to a session
        /// </summary>
        Task<HttpOperationResponse<Stream>> PublishMessagesWithHttpMessagesAsync(MessageSet messageSet, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Publishes a global message that is not bound to a session
        /// </summary>
        Task<HttpOperationResponse<Stream>> PublishGlobalMessagesWithHttpMessagesAsync(string thread, string messages, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets information about message thread.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetMessageThreadWithHttpMessagesAsync(string thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets Message thread information associated with a session
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetMessageThreadsWithHttpMessagesAsync(string session, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets messages from the given thread.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetAllMessagesWithHttpMessagesAsync(string thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets messages from the given thread.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetAllMessagesAsTextWithHttpMessagesAsync(string thread, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets messages from the given thread.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetLastMessagesWithHttpMessagesAsync(string thread, int count, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets messages from the given thread.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetNextMessagesWithHttpMessagesAsync(string thread, int count, long pos, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }

    /// <summary>
    /// Extension methods for Monitoring.
    /// </summary>
    public static class MonitoringExtensions
    {
            /// <summary>
            /// Creates a new session if not already present.
            /// </summary>
            /// <remarks>
            /// Creates a new session if not already present.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Session id.
            /// </param>
            public static string CreateThread(this IMonitoring operations, string thread)
            {
                // Blocks the calling thread until the request completes. GetResult rethrows the
                // original exception instead of wrapping it in an AggregateException.
                return operations.CreateThreadAsync(thread).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Creates a new session if not already present.
            /// </summary>
            /// <remarks>
            /// Creates a new session if not already present.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Session id.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> CreateThreadAsync(this IMonitoring operations, string thread, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The whole result is disposed here because the body is a string that has already
                // been read. Nothing returned depends on the response staying open.
                using (var _result = await operations.CreateThreadWithHttpMessagesAsync(thread, null, cancellationToken).ConfigureAwait(false))
                {
                    // The string is returned from inside the using block and stays valid after the
                    // response is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Creates a new message thread.
            /// </summary>
            /// <remarks>
            /// Creates a new message thread if not already present. 
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string CreateMessageThread(this IMonitoring operations, MessageThread thread)
            {
                // Blocking wrapper with the same behavior as CreateThread. The thread object is
                // forwarded exactly as the caller built it.
                return operations.CreateMessageThreadAsync(thread).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Creates a new message thread.
            /// </summary>
            /// <remarks>
            /// Creates a new message thread if not already present. 
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> CreateMessageThreadAsync(this IMonitoring operations, MessageThread thread, CancellationToken cancellationToken = default(CancellationToken))
            {
                // As in CreateThreadAsync, the string body lets the full response be disposed
                // before returning.
                using (var _result = await operations.CreateMessageThreadWithHttpMessagesAsync(thread, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Publishes a message for the given session.
            /// </summary>
            /// <remarks>
            /// Publishes a message for the given session.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Session id.
            /// </param>
            /// <param name='messages'>
            /// (0 or more) messages.
            /// </param>
            public static Stream PublishMessage(this IMonitoring operations, string thread, string messages)
            {
                // Blocks until the async call finishes. The caller still owns the returned Stream
                // and must dispose it.
                return operations.PublishMessageAsync(thread, messages).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Publishes a message for the given session.
            /// </summary>
            /// <remarks>
            /// Publishes a message for the given session.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Session id.
            /// </param>
            /// <param name='messages'>
            /// (0 or more) messages.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> PublishMessageAsync(this IMonitoring operations, string thread, string messages, CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) lets the continuation resume off the caller's
                // synchronization context. Without it, the blocking PublishMessage wrapper could
                // deadlock waiting on a context it is itself holding.
                var _result = await operations.PublishMessageWithHttpMessagesAsync(thread, messages, null, cancellationToken).ConfigureAwait(false);
                // Only the request is disposed. Disposing the whole result would also dispose the
                // response and its content, and the returned Stream could no longer be read.
                _result.Request.Dispose();
                // The response object is never disposed in this method. Disposing this Stream is
                // therefore the caller's only way to release the response content.
                return _result.Body;
            }

            /// <summary>
            /// Publishes a global message that is not bound to a session
            /// </summary>
            /// <remarks>
            /// Publishes a global message that is not bound to a session
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='messageSet'>
            /// The message set
            /// </param>
            public static Stream PublishMessages(this IMonitoring operations, MessageSet messageSet)
            {
                // Blocking wrapper; the caller owns the returned Stream.
                return operations.PublishMessagesAsync(messageSet).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Publishes a global message that is not bound to a session
            /// </summary>
            /// <remarks>
            /// Publishes a global message that is not bound to a session
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='messageSet'>
            /// The message set
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> PublishMessagesAsync(this IMonitoring operations, MessageSet messageSet, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The whole message set, including a null Messages list, is forwarded unchanged.
                var _result = await operations.PublishMessagesWithHttpMessagesAsync(messageSet, null, cancellationToken).ConfigureAwait(false);
                // Same ownership rule as PublishMessageAsync: dispose the request, keep the
                // response alive for the Stream.
                _result.Request.Dispose();
                // The caller must dispose this Stream.
                return _result.Body;
            }

            /// <summary>
            /// Publishes a global message that is not bound to a session
            /// </summary>
            /// <remarks>
            /// Publishes a global message that is not bound to a session
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Session id.
            /// </param>
            /// <param name='messages'>
            /// Global message.
            /// </param>
            public static Stream PublishGlobalMessages(this IMonitoring operations, string thread, string messages)
            {
                // Blocking wrapper; the caller owns the returned Stream.
                return operations.PublishGlobalMessagesAsync(thread, messages).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Publishes a global message that is not bound to a session
            /// </summary>
            /// <remarks>
            /// Publishes a global message that is not bound to a session
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Session id.
            /// </param>
            /// <param name='messages'>
            /// Global message.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> PublishGlobalMessagesAsync(this IMonitoring operations, string thread, string messages, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Thread and message strings are forwarded unchanged; a null or empty value is not
                // checked here.
                var _result = await operations.PublishGlobalMessagesWithHttpMessagesAsync(thread, messages, null, cancellationToken).ConfigureAwait(false);
                // The request is disposed; the response stays open so the body can still be read.
                _result.Request.Dispose();
                // The caller must dispose this Stream.
                return _result.Body;
            }

            /// <summary>
            /// Gets information about message thread.
            /// </summary>
            /// <remarks>
            /// Gets information about message thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static Stream GetMessageThread(this IMonitoring operations, string thread)
            {
                // Blocking wrapper; the caller owns the returned Stream.
                return operations.GetMessageThreadAsync(thread).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets information about message thread.
            /// </summary>
            /// <remarks>
            /// Gets information about message thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> GetMessageThreadAsync(this IMonitoring operations, string thread, CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) for the same reason as in PublishMessageAsync.
                var _result = await operations.GetMessageThreadWithHttpMessagesAsync(thread, null, cancellationToken).ConfigureAwait(false);
                // The response must stay undisposed, because the returned Stream reads from its
                // content.
                _result.Request.Dispose();
                // The caller must dispose this Stream.
                return _result.Body;
            }

            /// <summary>
            /// Gets Message thread information associated with a session
            /// </summary>
            /// <remarks>
            /// Gets Message thread information associated with a session
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='session'>
            /// Session Reference
            /// </param>
            public static Stream GetMessageThreads(this IMonitoring operations, string session)
            {
                // Blocking wrapper; the caller owns the returned Stream.
                return operations.GetMessageThreadsAsync(session).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets Message thread information associated with a session
            /// </summary>
            /// <remarks>
            /// Gets Message thread information associated with a session
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='session'>
            /// Session Reference
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> GetMessageThreadsAsync(this IMonitoring operations, string session, CancellationToken cancellationToken = default(CancellationToken))
            {
                // This call takes a session reference, not a thread id, and the value is forwarded
                // unchanged.
                var _result = await operations.GetMessageThreadsWithHttpMessagesAsync(session, null, cancellationToken).ConfigureAwait(false);
                // Only the request is released; disposing the response would invalidate the body.
                _result.Request.Dispose();
                // The caller must dispose this Stream.
                return _result.Body;
            }

            /// <summary>
            /// Gets messages from the given thread.
            /// </summary>
            /// <remarks>
            /// Gets messages from the given thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Thread id.
            /// </param>
            public static Stream GetAllMessages(this IMonitoring operations, string thread)
            {
                // Blocking wrapper; the caller owns the returned Stream.
                return operations.GetAllMessagesAsync(thread).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets messages from the given thread.
            /// </summary>
            /// <remarks>
            /// Gets messages from the given thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Thread id.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> GetAllMessagesAsync(this IMonitoring operations, string thread, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The whole thread content comes back as a single Stream. The caller reads it
                // incrementally or buffers it.
                var _result = await operations.GetAllMessagesWithHttpMessagesAsync(thread, null, cancellationToken).ConfigureAwait(false);
                // The request is disposed; the response stays open for the body.
                _result.Request.Dispose();
                // The caller must dispose this Stream.
                return _result.Body;
            }

            /// <summary>
            /// Gets messages from the given thread.
            /// </summary>
            /// <remarks>
            /// Gets messages from the given thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Thread id.
            /// </param>
            public static Stream GetAllMessagesAsText(this IMonitoring operations, string thread)
            {
                // Blocking wrapper; the caller owns the returned Stream.
                return operations.GetAllMessagesAsTextAsync(thread).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets messages from the given thread.
            /// </summary>
            /// <remarks>
            /// Gets messages from the given thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Thread id.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> GetAllMessagesAsTextAsync(this IMonitoring operations, string thread, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Same call shape as GetAllMessagesAsync; only the operation invoked differs.
                var _result = await operations.GetAllMessagesAsTextWithHttpMessagesAsync(thread, null, cancellationToken).ConfigureAwait(false);
                // The request is disposed; the response stays open for the body.
                _result.Request.Dispose();
                // The caller must dispose this Stream.
                return _result.Body;
            }

            /// <summary>
            /// Gets messages from the given thread.
            /// </summary>
            /// <remarks>
            /// Gets messages from the given thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Thread id.
            /// </param>
            /// <param name='count'>
            /// The number of messages to return
            /// </param>
            public static Stream GetLastMessages(this IMonitoring operations, string thread, int count)
            {
                // Blocking wrapper; count is forwarded without a range check.
                return operations.GetLastMessagesAsync(thread, count).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets messages from the given thread.
            /// </summary>
            /// <remarks>
            /// Gets messages from the given thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Thread id.
            /// </param>
            /// <param name='count'>
            /// The number of messages to return
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> GetLastMessagesAsync(this IMonitoring operations, string thread, int count, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Count is passed through unchecked, so zero or a negative value reaches the
                // operation as is.
                var _result = await operations.GetLastMessagesWithHttpMessagesAsync(thread, count, null, cancellationToken).ConfigureAwait(false);
                // The request is disposed; the response stays open for the body.
                _result.Request.Dispose();
                // The caller must dispose this Stream.
                return _result.Body;
            }

            /// <summary>
            /// Gets messages from the given thread.
            /// </summary>
            /// <remarks>
            /// Gets messages from the given thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Thread id.
            /// </param>
            /// <param name='count'>
            /// The number of messages to return
            /// </param>
            /// <param name='pos'>
            /// The position to start from
            /// </param>
            public static Stream GetNextMessages(this IMonitoring operations, string thread, int count, long pos)
            {
                // Blocking wrapper; count and pos are forwarded unchanged.
                return operations.GetNextMessagesAsync(thread, count, pos).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets messages from the given thread.
            /// </summary>
            /// <remarks>
            /// Gets messages from the given thread.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='thread'>
            /// Thread id.
            /// </param>
            /// <param name='count'>
            /// The number of messages to return
            /// </param>
            /// <param name='pos'>
            /// The position to start from
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> GetNextMessagesAsync(this IMonitoring operations, string thread, int count, long pos, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Pos is a long and count is an int, and both are passed through unchecked. Paging
                // through a thread means feeding a position back in on the next call.
                var _result = await operations.GetNextMessagesWithHttpMessagesAsync(thread, count, pos, null, cancellationToken).ConfigureAwait(false);
                // The request is disposed; the response stays open for the body.
                _result.Request.Dispose();
                // The caller must dispose this Stream.
                return _result.Body;
            }

    }
}
