/*
 * Runs an end-to-end demo against a monitoring service: it creates a uniquely named session, opens
 * a message thread in it, publishes typed and raw messages, then prints what the service returns
 * for them. One client carries every call and is disposed when the block ends.
 */
namespace Monitoring.Example
{
    using Models;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Publishes a few messages to the monitoring service whose base URL is the first
    /// argument, then reads them back.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // args[0] must be present and parse as an absolute URI, or this line throws before any
            // client exists.
            using (var client = new Monitoring(new Uri(args[0])))
            {
                // Format "N" gives 32 hex digits without hyphens, so the session name differs on
                // every run.
                var session = client.CreateThread("example-" + Guid.NewGuid().ToString("N"));
                var thread = client.CreateMessageThread(new MessageThread { Category = "Example", Session = session, Name = "build" });
                client.PublishMessages(new MessageSet(new List<Message>
                {
                    new MetricMessage(0.75, "cpu"),
                    new StateMessage(DateTime.UtcNow, "compiling"),
                    new ProgressMessage(DateTime.UtcNow, 0, 100, 40, "40 of 100 files")
                }, thread));
                // Sent to the session id rather than the thread, as a raw JSON array string
                // instead of typed messages.
                client.PublishMessage(session, "[{\"message\":\"session started\"}]");

                Console.WriteLine("Message threads of session " + session + ":");
                Console.WriteLine(Read(client.GetMessageThreads(session)));
                Console.WriteLine("Messages of thread " + thread + ":");
                Console.Write(Read(client.GetAllMessagesAsText(thread)));
                Console.WriteLine("Its last message:");
                // The count of 1 asks for only the newest message of the thread.
                Console.WriteLine(Read(client.GetLastMessages(thread, 1)));
            }
        }

        /// <summary>
        /// Disposing the StreamReader also closes the response stream, so each stream passed in
        /// must not be reused after this call.
        /// </summary>
        private static string Read(Stream body)
        {
            using (var reader = new StreamReader(body))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
