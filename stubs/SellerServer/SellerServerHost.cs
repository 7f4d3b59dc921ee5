// Stand-in for the seller web service, which cannot be had here: the host and the one dispatcher.
// Every call is POST /api/Seller/{name}; the body is the encrypted request (raw text, or a JSON string
// literal), the Authorize header the encrypted AuthorizeCall of the two-text calls. {name} picks the
// handler: a public static method of SellerEndpoints with that name, taking a SellerCall and returning
// the encrypted reply (see SellerEndpoints.cs). Unknown names give 404.
using BrilaVel.Library;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SellerServer
{
    public static class SellerServerHost
    {
        private static readonly Dictionary<string, Func<SellerCall, string>> Handlers =
            typeof(SellerEndpoints).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.ReturnType == typeof(string) &&
                            m.GetParameters().Length == 1 &&
                            m.GetParameters()[0].ParameterType == typeof(SellerCall))
                .ToDictionary(m => m.Name, m => m.CreateDelegate<Func<SellerCall, string>>());

        /// <summary>
        /// Starts a server on url (port 0 picks a free one: read app.Urls) over fresh data loaded from
        /// dataFolder (default: the data folder beside the program).
        /// </summary>
        public static WebApplication Start(string url, string dataFolder = null)
        {
            var data = SellerData.Load(dataFolder ?? Path.Combine(AppContext.BaseDirectory, "data"));

            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls(url);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);

            var app = builder.Build();
            app.MapPost("/api/Seller/{name}", async (string name, HttpRequest request) =>
            {
                if (!Handlers.TryGetValue(name, out var handler))
                    return Results.NotFound();

                var body = await new StreamReader(request.Body).ReadToEndAsync();
                var header = request.Headers["Authorize"].ToString();
                var call = new SellerCall
                {
                    Data = data,
                    Text = Decrypt(body),
                    AuthorizeText = Decrypt(header)
                };

                string reply;
                lock (data)
                {
                    reply = handler(call);
                }
                return Results.Text(reply, "text/plain; charset=utf-8");
            });

            app.Start();
            return app;
        }

        private static string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            if (text.StartsWith("\""))
                text = JToken.Parse(text).Value<string>();

            return new MyEncryptor().Decrypt(text);
        }
    }
}
