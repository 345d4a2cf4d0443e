/*
 * Hosts the web app in memory through WebApplicationFactory and checks both routes. GET echoes
 * echostr only when the signature checks, and POST answers a parsed message with reply XML.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Selrerex.WX.Framework.Tests
{
    public class WebStartTests
    {
        /// <summary>
        /// Uses the same signature, timestamp and nonce that MessageJobTests shows to be valid.
        /// </summary>
        private const string Query = "?signature=769eacb777614235a3dfefd4a50f8ad4d9d9833e&timestamp=1378000000&nonce=1883241234";

        [Fact]
        public async Task GetEchoesOnlyForAGoodSignatureAndPostAnswersTheHelpMenu()
        {
            using var factory = new WebApplicationFactory<Program>();
            HttpClient client = factory.CreateClient();

            Assert.Equal("hello", await client.GetStringAsync("/" + Query + "&echostr=hello"));
            // Replacing "769e" corrupts the signature, and the GET route then returns an empty
            // body.
            Assert.Equal("", await client.GetStringAsync("/" + Query.Replace("769e", "0000") + "&echostr=hello"));

            HttpResponseMessage reply = await client.PostAsync("/" + Query,
                new StringContent(MessageJobTests.Request("text", "<Content><![CDATA[0]]></Content>")));
            string xml = await reply.Content.ReadAsStringAsync();
            // A reply is sent as application/xml.
            Assert.Equal("application/xml", reply.Content.Headers.ContentType.MediaType);
            Assert.Contains("<ToUserName><![CDATA[user_openid]]></ToUserName>", xml);
            Assert.Contains("您好，请回复城市,数字选择服务", xml);
        }
    }
}
