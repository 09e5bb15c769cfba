/*
 * Runs the client against the MonitoringService web application started in-process on a loopback
 * port and checks each client call end to end. ServiceFixture starts the app once per test class
 * and hands its client to every test through the constructor; xUnit disposes it after that class's
 * tests. Because the tests share one service, each works on fresh Guid ids so sessions and threads
 * cannot collide. Response streams are read through Text and Values, and failures are checked by
 * exception Target or HTTP status.
 */
namespace Monitoring.Tests
{
    using Microsoft.AspNetCore.Builder;
    using Microsoft.Rest;
    using Models;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using Xunit;

    /// <summary>
    /// Starts the stand-in monitoring service on a free loopback port, with a client pointed at it.
    /// </summary>
    public sealed class ServiceFixture : IAsyncLifetime
    {
        private WebApplication app;

        public Monitoring Client { get; private set; }

        public async Task InitializeAsync()
        {
            // Port 0 lets the operating system pick a free port. The bound address is read from
            // app.Urls only after StartAsync, and Single expects exactly the one URL given.
            app = MonitoringService.Create(new[] { "--urls", "http://127.0.0.1:0" });
            await app.StartAsync();
            Client = new Monitoring(new Uri(app.Urls.Single()));
        }

        public async Task DisposeAsync()
        {
            // The client's HttpClient is released first, then the web application is stopped and
            // disposed.
            Client.Dispose();
            await app.DisposeAsync();
        }
    }

    public class MonitoringTests : IClassFixture<ServiceFixture>
    {
        private readonly Monitoring client;

        public MonitoringTests(ServiceFixture fixture)
        {
            client = fixture.Client;
        }

        private static string NewId()
        {
            // The "N" format gives 32 hex digits without hyphens, so these ids need no escaping in
            // a path.
            return Guid.NewGuid().ToString("N");
        }

        private static string Text(Stream body)
        {
            // Disposing the reader also closes the body stream, so each response stream can be
            // read only once.
            using (var reader = new StreamReader(body))
            {
                return reader.ReadToEnd();
            }
        }

        private static int[] Values(Stream body)
        {
            // The body must be a JSON array of objects with an integer n; [{"n":2},{"n":3}] gives
            // {2, 3}.
            return JArray.Parse(Text(body)).Select(message => (int)message["n"]).ToArray();
        }

        /// <summary>
        /// A new session holding messages {"n":1} ... {"n":count}.
        /// </summary>
        private string SessionWith(int count)
        {
            var session = client.CreateThread(NewId());
            // Enumerable.Range(1, 3) yields 1, 2 and 3, so the posted text is
            // [{"n":1},{"n":2},{"n":3}]; a count of 0 posts [].
            client.PublishMessage(session, new JArray(Enumerable.Range(1, count).Select(n => new JObject { ["n"] = n })).ToString());
            return session;
        }

        [Fact]
        public void CreateThread_AnswersTheSessionId_AlsoWhenPresent()
        {
            // The space, ? and # must be escaped by the client or they would end the path. The
            // second call checks that creating an existing session answers the same id.
            var id = NewId() + " a?b#c";
            Assert.Equal(id, client.CreateThread(id));
            Assert.Equal(id, client.CreateThread(id));
        }

        [Fact]
        public void CreateMessageThread_AnswersItsId()
        {
            var id = NewId();
            // Every field is filled, including the nested reference, so Validate passes and the
            // posted _id is the one answered.
            var thread = new MessageThread { _id = id, Category = "Build", Session = client.CreateThread(NewId()), Name = "compile", Reference = new ThreadReference("Build", true, "r1") };
            Assert.Equal(id, client.CreateMessageThread(thread));
        }

        [Fact]
        public void PublishMessage_AppendsToTheSession_AndGetAllMessagesAnswersAllInOrder()
        {
            var session = SessionWith(2);
            // The later post is appended after the first two, so the order is 1, 2, 3.
            client.PublishMessage(session, "[{\"n\":3}]");
            Assert.Equal(new[] { 1, 2, 3 }, Values(client.GetAllMessages(session)));
        }

        [Fact]
        public void PublishMessages_KeepsEachMessageTypesOwnProperties()
        {
            var thread = client.CreateMessageThread(new MessageThread { Category = "Build" });
            // The kind is UTC, so the UTC conversion in the serializer settings leaves the value
            // unchanged and it can be compared for equality after the round trip.
            var time = new DateTime(2026, 12, 11, 10, 30, 0, DateTimeKind.Utc);
            client.PublishMessages(new MessageSet(new List<Message>
            {
                new MetricMessage(0.5, "cpu"),
                new StateMessage(time, "running"),
                new ProgressMessage(time, 0, 10, 4, "compiling"),
                new HeartbeatMessage(time, "alive"),
                new DebugMessage(time, "parser", "parsed"),
                new AnalyticsMessage("Owner.Plugin.Count", "7"),
                new ScalarArrayMessage(new List<double?> { 1.5, null })
            }, thread));

            var messages = JArray.Parse(Text(client.GetAllMessages(thread)));
            // The seven messages come back in the order sent, so each assertion below checks one
            // message type's properties by its index.
            Assert.Equal(7, messages.Count);
            Assert.Equal(("cpu", 0.5), ((string)messages[0]["name"], (double)messages[0]["value"]));
            Assert.Equal(("running", time), ((string)messages[1]["message"], (DateTime)messages[1]["dateTime"]));
            Assert.Equal((4.0, 10.0, "compiling"), ((double)messages[2]["currentValue"], (double)messages[2]["maxValue"], (string)messages[2]["message"]));
            Assert.Equal(("alive", time), ((string)messages[3]["state"], (DateTime)messages[3]["timestamp"]));
            Assert.Equal(("parser", "parsed"), ((string)messages[4]["blockName"], (string)messages[4]["message"]));
            Assert.Equal(("Owner.Plugin.Count", "7"), ((string)messages[5]["name"], (string)messages[5]["value"]));
            // The null item survives: null handling in the settings drops null properties, not
            // null list items.
            Assert.Equal(new double?[] { 1.5, null }, messages[6]["values"].Select(value => (double?)value).ToArray());
        }

        [Fact]
        public void PublishGlobalMessages_CreatesTheListOfAnUnknownId()
        {
            var id = NewId();
            // This id was never created through CreateThread, yet both posts are accepted and
            // build up 1 then 2.
            client.PublishGlobalMessages(id, "[{\"n\":1}]");
            client.PublishGlobalMessages(id, "[{\"n\":2}]");
            Assert.Equal(new[] { 1, 2 }, Values(client.GetAllMessages(id)));
        }

        [Fact]
        public void GetMessageThread_AnswersTheStoredThread()
        {
            var session = client.CreateThread(NewId());
            var id = client.CreateMessageThread(new MessageThread { Category = "Build", Session = session, Name = "compile", Reference = new ThreadReference("Build", true, "r1") });

            // The raw stream is parsed and mapped back onto the model, checking both the top-level
            // fields and the nested reference.
            var thread = JObject.Parse(Text(client.GetMessageThread(id))).ToObject<MessageThread>();
            Assert.Equal((id, session, "compile", "Build"), (thread._id, thread.Session, thread.Name, thread.Category));
            Assert.Equal(("Build", "r1", true), (thread.Reference.Category, thread.Reference.Reference, thread.Reference.KeepHistory));
        }

        [Fact]
        public void GetMessageThreads_AnswersTheThreadsOfThatSessionOnly()
        {
            var session = client.CreateThread(NewId());
            var first = client.CreateMessageThread(new MessageThread { Category = "Build", Session = session });
            var second = client.CreateMessageThread(new MessageThread { Category = "Test", Session = session });
            // A third thread in another session must not appear. Both sides are sorted because the
            // listing order is not checked.
            client.CreateMessageThread(new MessageThread { Category = "Build", Session = client.CreateThread(NewId()) });

            var ids = JArray.Parse(Text(client.GetMessageThreads(session))).Select(thread => (string)thread["_id"]);
            Assert.Equal(new[] { first, second }.OrderBy(id => id), ids.OrderBy(id => id));
        }

        [Fact]
        public void GetAllMessagesAsText_AnswersOneLinePerMessage()
        {
            var session = SessionWith(2);
            // Each message becomes its own line, with a newline after the last one too.
            Assert.Equal("{\"n\":1}\n{\"n\":2}\n", Text(client.GetAllMessagesAsText(session)));
        }

        [Fact]
        public void GetLastMessages_AnswersTheLastCount()
        {
            var session = SessionWith(3);
            // With three messages 1, 2, 3, the last two are 2 and 3.
            Assert.Equal(new[] { 2, 3 }, Values(client.GetLastMessages(session, 2)));
        }

        [Fact]
        public void GetNextMessages_AnswersCountFromThePosition()
        {
            var session = SessionWith(4);
            // With four messages, position 1 skips the first (positions start at 0), and count 2
            // takes 2 and 3.
            Assert.Equal(new[] { 2, 3 }, Values(client.GetNextMessages(session, 2, 1)));
        }

        [Fact]
        public void InvalidArguments_AreRefusedBeforeAnythingIsSent()
        {
            // Target names the argument that was null.
            Assert.Equal("thread", Assert.Throws<ValidationException>(() => client.CreateThread(null)).Target);

            var withoutCategory = NewId();
            Assert.Equal("Category", Assert.Throws<ValidationException>(() => client.CreateMessageThread(new MessageThread { _id = withoutCategory })).Target);

            var referenceWithoutCategory = NewId();
            // The reference lacks its own Category, and the failure still reports Category, so
            // validation reaches into Reference.
            var thread = new MessageThread { _id = referenceWithoutCategory, Category = "Build", Reference = new ThreadReference { Reference = "r1" } };
            Assert.Equal("Category", Assert.Throws<ValidationException>(() => client.CreateMessageThread(thread)).Target);

            // The NotFound answers show that neither refused thread reached the service, since
            // their ids were never stored.
            foreach (var id in new[] { withoutCategory, referenceWithoutCategory })
            {
                Assert.Equal(HttpStatusCode.NotFound, Assert.Throws<HttpOperationException>(() => client.GetMessageThread(id)).Response.StatusCode);
            }
        }

        [Fact]
        public void UnknownThreadOrSession_ThrowsHttpOperationExceptionWithTheStatus()
        {
            Assert.Equal(HttpStatusCode.NotFound, Assert.Throws<HttpOperationException>(() => client.GetAllMessages(NewId())).Response.StatusCode);
            // Unlike PublishGlobalMessages, publishing to a session that was never created answers
            // NotFound rather than creating a list.
            Assert.Equal(HttpStatusCode.NotFound, Assert.Throws<HttpOperationException>(() => client.PublishMessage(NewId(), "[]")).Response.StatusCode);
        }
    }
}
