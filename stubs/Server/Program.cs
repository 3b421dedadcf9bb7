// Stand-in for the VR WORLD app's web server (and the older CL app's /app and /vrw pages).
// Start:  dotnet run --project stubs/Server -- [--port N]
//         binds http://127.0.0.1:N (default 5080; 0 = a free port), prints that base URL, runs until Ctrl+C.
// Tests:  ServerStandIn.Start() in-process on a free loopback port; ServerStandIn.Stop() when done.
// The app's every URL keeps its path and query while the scheme and host become this address, so pages are
// matched by path only (last segment), whatever host the caller names. Billing (Stripe) refuses unless
// a test sets ServerStandIn.PaymentsAccepted in its own process.
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

public static class ServerStandIn
{
	static WebApplication app;
	static Store store;

	// false: create_token2 answers HTTP 500 and nothing can be bought. Only a test's own call sets it; Stop() clears it.
	public static bool PaymentsAccepted { get; set; }

	// Starts on 127.0.0.1:port (0 = a free port) with a fresh store from data.json; returns "http://127.0.0.1:PORT".
	public static string Start(int port = 0)
	{
		Stop();
		store = new Store();
		var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls("http://127.0.0.1:" + port);
		app = builder.Build();
		app.Map("/{**path}", Serve);
		app.Start();
		return app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
	}

	public static void Stop()
	{
		PaymentsAccepted = false;
		if (app == null) return;
		app.StopAsync().Wait();
		((IDisposable)app).Dispose();
		app = null;
	}

	// Records that a member bought a content at its cost (what contents_payment_log then lists), only while payments
	// are accepted: a test's own purchase, as charge.php records one.
	public static bool Buy(string memberId, string contentsId) => store != null && store.Buy(memberId, contentsId);

	internal static void WaitForShutdown() => app.WaitForShutdown();

	static async Task Serve(HttpContext ctx)
	{
		var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null;
		string Field(string key) => form != null && form.TryGetValue(key, out var v) ? v.ToString()
			: ctx.Request.Query.TryGetValue(key, out var q) ? q.ToString() : null;
		var reply = store.Handle(ctx.Request.Path.Value ?? "/", Field);
		ctx.Response.StatusCode = reply.Status;
		ctx.Response.ContentType = reply.Type;
		await ctx.Response.Body.WriteAsync(reply.Body);
	}
}

static class Program
{
	static void Main(string[] args)
	{
		int i = Array.IndexOf(args, "--port");
		int port = i >= 0 && i + 1 < args.Length ? int.Parse(args[i + 1]) : 5080;
		Console.WriteLine(ServerStandIn.Start(port));
		ServerStandIn.WaitForShutdown();
		ServerStandIn.Stop();
	}
}
