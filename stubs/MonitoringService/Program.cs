// Stand-in for the monitoring service, written for this project: it answers the HTTP surface
// that the client Monitoring follows, keeping sessions, message threads and messages in memory.
using System.Text.Json;
using System.Text.Json.Nodes;

MonitoringService.Create(args).Run();

/// <summary>
/// The stand-in service, set up for the program's start and for the tests alike.
/// </summary>
public static class MonitoringService
{
    /// <summary>
    /// Builds the service with its routes; it listens where --urls says.
    /// </summary>
    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var sessions = new HashSet<string>();
        var threads = new Dictionary<string, JsonObject>();
        var messages = new Dictionary<string, List<string>>();

        IResult Json(IEnumerable<string> items) => Results.Content("[" + string.Join(",", items) + "]", "application/json");

        IResult Read(string id, Func<List<string>, IResult> answer)
        {
            lock (messages)
            {
                return messages.TryGetValue(id, out var list) ? answer(list) : Results.NotFound();
            }
        }

        IEnumerable<string> Texts(JsonArray? posted) => (posted ?? new JsonArray()).Select(message => message?.ToJsonString() ?? "null");

        async Task<IResult> Append(string id, HttpRequest request, bool session)
        {
            JsonArray? posted;
            try
            {
                posted = await JsonNode.ParseAsync(request.Body) as JsonArray;
            }
            catch (JsonException)
            {
                posted = null;
            }
            if (posted == null)
            {
                return Results.BadRequest();
            }
            lock (messages)
            {
                if (session && !sessions.Contains(id))
                {
                    return Results.NotFound();
                }
                if (!messages.TryGetValue(id, out var list))
                {
                    messages[id] = list = new List<string>();
                }
                list.AddRange(Texts(posted));
                return Results.Ok();
            }
        }

        app.MapPut("sessions/{thread}", (string thread) =>
        {
            lock (messages)
            {
                sessions.Add(thread);
                messages.TryAdd(thread, new List<string>());
            }
            return Results.Json(thread);
        });

        app.MapPost("messagethreads", (JsonObject thread) =>
        {
            var id = (string?)thread["_id"] ?? Guid.NewGuid().ToString();
            thread["_id"] = id;
            lock (messages)
            {
                threads.TryAdd(id, thread);
                messages.TryAdd(id, new List<string>());
            }
            return Results.Json(id);
        });

        app.MapPost("sessions/{thread}/messages", (string thread, HttpRequest request) => Append(thread, request, true));

        app.MapPost("messages", (JsonObject messageSet) =>
            Read((string?)messageSet["threadReference"] ?? "", list =>
            {
                list.AddRange(Texts(messageSet["messages"] as JsonArray));
                return Results.Ok();
            }));

        app.MapPost("global/{thread}/messages", (string thread, HttpRequest request) => Append(thread, request, false));

        app.MapGet("messagethreads/{thread}", (string thread) =>
        {
            lock (messages)
            {
                return threads.TryGetValue(thread, out var stored) ? Results.Content(stored.ToJsonString(), "application/json") : Results.NotFound();
            }
        });

        app.MapGet("sessions/{session}/messagethreads", (string session) =>
        {
            lock (messages)
            {
                return sessions.Contains(session)
                    ? Json(threads.Values.Where(thread => (string?)thread["session"] == session).Select(thread => thread.ToJsonString()))
                    : Results.NotFound();
            }
        });

        app.MapGet("threads/{thread}/messages", (string thread) => Read(thread, list => Json(list)));

        app.MapGet("threads/{thread}/messages/text", (string thread) =>
            Read(thread, list => Results.Text(string.Concat(list.Select(message => message + "\n")), "text/plain")));

        app.MapGet("threads/{thread}/messages/last/{count:int}", (string thread, int count) =>
            Read(thread, list => Json(list.Skip(Math.Max(0, list.Count - count)))));

        app.MapGet("threads/{thread}/messages/next/{count:int}/{pos:long}", (string thread, int count, long pos) =>
            Read(thread, list => Json(list.Skip((int)Math.Min(pos, list.Count)).Take(count))));

        return app;
    }
}
