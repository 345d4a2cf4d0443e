/*
 * Tests the message pipeline end to end: WeChat request XML is parsed by
 * MessageAnalysis.AnalysisRequest into a typed message, and ResponseMessageWrapper.ExecuteResponse
 * picks the reply, which MessageToXml serialises. Each message kind is checked, including those
 * that get no reply (null). The signature check and the HTTP helpers are also covered, the latter
 * against a loopback listener or a closed port. Request and Answer are internal so the weather and
 * web start tests build and answer messages the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Selrerex.WX.Framework.Response;
using Xunit;

namespace Selrerex.WX.Framework.Tests
{
    public class MessageJobTests
    {
        /// <summary>
        /// Fills the fixed sender, account, CreateTime and MsgId around the given MsgType; fields
        /// is spliced in verbatim, so callers write their own elements and CDATA.
        /// </summary>
        internal static string Request(string msgType, string fields)
        {
            return "<xml><ToUserName><![CDATA[gh_account]]></ToUserName><FromUserName><![CDATA[user_openid]]></FromUserName>"
                + "<CreateTime>1378000000</CreateTime><MsgType><![CDATA[" + msgType + "]]></MsgType>" + fields
                + "<MsgId>1234567890123456</MsgId></xml>";
        }

        /// <summary>
        /// Returns null when the repository has no reply for the message, which several tests
        /// assert.
        /// </summary>
        internal static IResponseMessage Answer(string xml)
        {
            return new ResponseMessageWrapper(MessageAnalysis.AnalysisRequest(xml)).ExecuteResponse();
        }

        [Fact]
        public void TextZeroAnswersTheHelpMenu()
        {
            XElement reply = Answer(Request("text", "<Content><![CDATA[0]]></Content>")).MessageToXml().Root;

            // The reply swaps the parties: it goes to the sender's openid and comes from the
            // account that received the message.
            Assert.Equal("user_openid", reply.Element("ToUserName").Value);
            Assert.Equal("gh_account", reply.Element("FromUserName").Value);
            Assert.Equal("text", reply.Element("MsgType").Value);
            Assert.StartsWith("您好，请回复城市,数字选择服务", reply.Element("Content").Value);
            Assert.EndsWith("回复“0”显示此帮助菜单", reply.Element("Content").Value);
        }

        [Fact]
        public void SubscribeAnswersTheWelcomeAndUnsubscribeNothing()
        {
            // Subscribing gets the same opening text as the help menu, while unsubscribing gets no
            // reply at all.
            var welcome = (ResTextMessage)Answer(Request("event", "<Event><![CDATA[subscribe]]></Event>"));

            Assert.Equal("user_openid", welcome.ToUserName);
            Assert.StartsWith("您好，请回复城市,数字选择服务", welcome.Content);
            Assert.Null(Answer(Request("event", "<Event><![CDATA[unsubscribe]]></Event>")));
        }

        [Fact]
        public void LocationParsesItsFieldsAndGetsNoReply()
        {
            var location = (LocationMessage)MessageAnalysis.AnalysisRequest(Request("location",
                "<Location_X>23.134521</Location_X><Location_Y>113.358803</Location_Y><Scale>20</Scale><Label><![CDATA[广州]]></Label>"));

            // Location_X and Scale come out as numbers, and the Unix CreateTime is converted to
            // the DateTime asserted below.
            Assert.Equal(23.134521, location.Location_X);
            Assert.Equal(20, location.Scale);
            Assert.Equal(new DateTime(2013, 9, 1, 9, 46, 40), location.CreateTime);
            Assert.Equal(1234567890123456, location.MsgId);
            Assert.Null(new ResponseMessageWrapper(location).ExecuteResponse());
        }

        [Theory]
        [InlineData("image", typeof(ImageMessage))]
        [InlineData("voice", typeof(VoiceMessage))]
        [InlineData("link", typeof(LinkMessage))]
        public void MediaAndLinkParseAndGetNoReply(string msgType, Type expected)
        {
            // The same Url element is sent for all three kinds, so only MsgType decides which
            // class the parser returns.
            IRequestMessage message = MessageAnalysis.AnalysisRequest(Request(msgType, "<Url><![CDATA[http://example.com/]]></Url>"));

            Assert.IsType(expected, message);
            Assert.Null(new ResponseMessageWrapper(message).ExecuteResponse());
        }

        [Fact]
        public void NewsAndMusicRepliesWriteTheirElements()
        {
            IRequestMessage request = MessageAnalysis.AnalysisRequest(Request("text", "<Content><![CDATA[news]]></Content>"));
            // GetNews is called directly with a parsed text request; the reply's ArticleCount must
            // match the number of item elements, four here.
            XElement news = new MessageRepository().GetNews(request).MessageToXml().Root;
            // A music reply built without any request still writes HQMusicUrl inside its Music
            // element.
            var music = new ResMusicMessage { Music = new Music("title", "description", "http://m/a.mp3", "http://m/hq.mp3") };
            XElement musicReply = music.MessageToXml().Root;

            Assert.Equal("news", news.Element("MsgType").Value);
            Assert.Equal("user_openid", news.Element("ToUserName").Value);
            Assert.Equal("4", news.Element("ArticleCount").Value);
            Assert.Equal(4, news.Element("Articles").Elements("item").Count());
            Assert.Equal("music", musicReply.Element("MsgType").Value);
            Assert.Equal("http://m/hq.mp3", musicReply.Element("Music").Element("HQMusicUrl").Value);
        }

        [Fact]
        public void SignatureOfTheSortedTokenTimestampAndNonceChecks()
        {
            // Only signature, timestamp and nonce are passed; the token is held by CheckSignature,
            // and changing the timestamp by one makes the same signature fail.
            Assert.True(CheckSignature.Check("769eacb777614235a3dfefd4a50f8ad4d9d9833e", "1378000000", "1883241234"));
            Assert.False(CheckSignature.Check("769eacb777614235a3dfefd4a50f8ad4d9d9833e", "1378000001", "1883241234"));
        }

        [Fact]
        public async Task PostSendsItsFormBodyAndReturnsTheResponse()
        {
            string received = null;
            // The listener keeps the raw request body so the form encoding can be compared after
            // the response is read.
            await using WebApplication app = await Loopback.Start(async context =>
            {
                received = await new StreamReader(context.Request.Body).ReadToEndAsync();
                await context.Response.WriteAsync("ok");
            });
            var form = new Dictionary<string, string> { { "a", "1" }, { "b", "x" } };

            using (HttpWebResponse response = HttpWebResponseUtility.CreatePostHttpResponse(Loopback.Address(app), form, null, null, null, Encoding.UTF8, null))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Assert.Equal("ok", reader.ReadToEnd());
            }
            // The dictionary is written as name=value pairs joined by &, in insertion order.
            Assert.Equal("a=1&b=x", received);
        }

        [Fact]
        public void GetToAClosedPortGivesNull()
        {
            // Binding port 0 and stopping at once yields a loopback port that nothing listens on,
            // so the connection is refused.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // A refused connection makes CreateGetHttpResponse return null instead of throwing.
            Assert.Null(HttpWebResponseUtility.CreateGetHttpResponse("http://127.0.0.1:" + port + "/", 2000, null, null, 1));
        }
    }
}
