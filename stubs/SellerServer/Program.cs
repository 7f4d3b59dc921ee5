// Stand-in for the seller web service, which cannot be had here: starts the loopback server.
// dotnet run --project stubs/SellerServer -- --urls http://127.0.0.1:5080 [--data <folder>]
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using System;

namespace SellerServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var config = new ConfigurationBuilder().AddCommandLine(args).Build();
            var url = config["urls"] ?? "http://localhost:5080";

            var app = SellerServerHost.Start(url, config["data"]);
            Console.WriteLine($"SellerServer listening on {string.Join(", ", app.Urls)}");
            app.WaitForShutdown();
        }
    }
}
