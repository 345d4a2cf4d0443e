using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Xunit;

// The weather tests point the process-wide WebRequest.DefaultWebProxy at a listener of their own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selrerex.WX.Framework.Tests
{
    /// <summary>
    /// An HTTP listener on a free loopback port that answers every request through the given delegate.
    /// </summary>
    internal static class Loopback
    {
        public static async Task<WebApplication> Start(RequestDelegate answer)
        {
            WebApplication app = WebApplication.Create();
            app.Urls.Add("http://127.0.0.1:0");
            app.Run(answer);
            await app.StartAsync();
            return app;
        }

        public static string Address(WebApplication app)
        {
            return app.Urls.First() + "/";
        }
    }
}
