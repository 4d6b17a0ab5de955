// Stands in for the app's REST services and its sign-in service, which cannot be reached from here.
// It listens on a loopback address, answers each POST by the last segment of its path, and keeps
// its data in memory (GatewayState), starting from data.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using FastPass.Services;
using FastPass.Utilities;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace FastPass.Gateway
{
    /// <summary>
    /// The gateway, started in this process (Start) or as a program (Main).
    /// </summary>
    public class GatewayServer
    {
        public const string SessionCookie = "GW_SESSION";
        public const string UserIdCookie = "HP_GW_USERID";

        private WebApplication app;

        /// <summary>
        /// The bound address, for example http://127.0.0.1:40123.
        /// </summary>
        public string BaseUrl { get; private set; }

        public GatewayState State { get; private set; }

        /// <summary>
        /// Starts the gateway on url ("http://127.0.0.1:0" picks a free port) with the data of
        /// dataFile (default: data.json beside this assembly).
        /// </summary>
        public static GatewayServer Start(string url, string dataFile = null)
        {
            var server = new GatewayServer();
            server.State = GatewayState.Load(dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
            server.app = Build(new string[0], server.State, url);
            server.app.StartAsync().GetAwaiter().GetResult();
            server.BaseUrl = server.app.Urls.First().TrimEnd('/');
            return server;
        }

        public void Stop()
        {
            app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)app).Dispose();
        }

        public static void Main(string[] args)
        {
            var state = GatewayState.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));
            var web = Build(args, state, null);
            web.Start();
            Console.WriteLine("Gateway stand-in listening on " + string.Join(", ", web.Urls));
            web.WaitForShutdown();
        }

        /// <summary>
        /// Points the library at the gateway: every static string or Uri member of SellaRen whose
        /// value is an http(s) address, and AuthenticationService.loginUri, get the scheme, host
        /// and port of baseUrl; their paths stay. The links opened in the browser (the members
        /// named ...Link) keep their addresses. Service classes read the addresses when they are
        /// constructed, so call this before making them.
        /// </summary>
        public static void PointLibraryAt(string baseUrl)
        {
            var target = new Uri(baseUrl);
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
            foreach (var field in typeof(SellaRen).GetFields(flags).Where(f => !f.IsLiteral && !f.IsInitOnly && !f.Name.EndsWith("Link")))
            {
                field.SetValue(null, Repoint(field.GetValue(null), target));
            }
            foreach (var property in typeof(SellaRen).GetProperties(flags).Where(p => p.CanRead && p.CanWrite))
            {
                property.SetValue(null, Repoint(property.GetValue(null), target));
            }
            AuthenticationService.loginUri = (Uri)Repoint(AuthenticationService.loginUri, target);
        }

        private static object Repoint(object value, Uri target)
        {
            var text = value as string ?? (value as Uri)?.OriginalString;
            if (text == null || !(text.StartsWith("http://") || text.StartsWith("https://")))
            {
                return value;
            }
            var old = new Uri(text);
            var moved = target.GetLeftPart(UriPartial.Authority) + old.PathAndQuery;
            return value is Uri ? new Uri(moved) : (object)moved;
        }

        private static WebApplication Build(string[] args, GatewayState state, string url)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            if (url != null)
            {
                builder.WebHost.UseUrls(url);
            }
            var web = builder.Build();
            web.Run(context => Handle(context, state));
            return web;
        }

        private static async Task Handle(HttpContext context, GatewayState state)
        {
            var request = context.Request;
            var response = context.Response;
            if (!HttpMethods.IsPost(request.Method))
            {
                response.StatusCode = StatusCodes.Status405MethodNotAllowed;
                return;
            }
            string body;
            using (var reader = new StreamReader(request.Body))
            {
                body = await reader.ReadToEndAsync();
            }
            string path = request.Path.Value ?? "";
            string operation = path.Substring(path.LastIndexOf('/') + 1);

            if (operation.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
            {
                string key = state.AddMonitoringEntry(path.Substring(0, path.Length - ".json".Length), body);
                await WriteJson(response, new { name = key });
                return;
            }
            if (operation.Equals("login", StringComparison.OrdinalIgnoreCase))
            {
                Login(context, state, body);
                return;
            }

            string token = request.Cookies[SessionCookie];
            GatewayUser user = token == null ? null : state.UserOfSession(token);
            if (user == null)
            {
                response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            object reply = Operations.Answer(state, user, token, operation, body);
            if (reply == null)
            {
                response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            await WriteJson(response, reply);
        }

        /// <summary>
        /// The sign-in stand-in: the form fields user and password of the body checked against the
        /// users; on success a session cookie and HP_GW_USERID (the portal user id, which for a user
        /// the portal does not know is "0").
        /// </summary>
        private static void Login(HttpContext context, GatewayState state, string body)
        {
            var form = Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(body);
            GatewayUser user = state.SignIn(form.GetValueOrDefault("user"), form.GetValueOrDefault("password"));
            if (user == null)
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            string token = state.OpenSession(user);
            // Written by hand: Cookies.Append would percent-encode the "@" of the user id.
            context.Response.Headers.Append("Set-Cookie", SessionCookie + "=" + token + "; path=/; httponly");
            context.Response.Headers.Append("Set-Cookie", UserIdCookie + "=" + (user.UserProfile == null ? "0" : user.UserName) + "; path=/");
            context.Response.StatusCode = StatusCodes.Status200OK;
        }

        private static Task WriteJson(HttpResponse response, object reply)
        {
            response.ContentType = "application/json";
            return response.WriteAsync(JsonConvert.SerializeObject(reply));
        }
    }
}
