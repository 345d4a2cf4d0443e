/*
 * Tests weather replies to messages such as "北京,1", where the city names a place and the number
 * selects observe, index or forecast3d. WebRequest.DefaultWebProxy is pointed at a loopback
 * listener, so the app's calls to the weather API reach the listener instead, which records each
 * request and answers with a canned JSON body per type. The listener and proxy are set up before
 * each test and undone afterwards, so every test starts with an empty request list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Selrerex.WX.Framework.Repository;
using Selrerex.WX.Framework.Response;
using Xunit;

namespace Selrerex.WX.Framework.Tests
{
    /// <summary>
    /// Weather replies, with the weather service's data API answered by a loopback listener set as
    /// the process-wide proxy.
    /// </summary>
    public class WeatherTests : IAsyncLifetime
    {
        /// <summary>
        /// Canned bodies keyed by the query's type value; the coded fields in them are what the
        /// asserted text lines are derived from.
        /// </summary>
        private static readonly Dictionary<string, string> Answers = new Dictionary<string, string>
        {
            { "observe", "{\"l\":{\"l1\":\"21\",\"l2\":\"68\",\"l3\":\"3\",\"l4\":\"6\",\"l7\":\"15:10\"}}" },
            { "index", "{\"i\":[{\"i1\":\"ct\",\"i2\":\"穿衣指数\",\"i3\":\"\",\"i4\":\"舒适\",\"i5\":\"建议着薄型套装。\"}]}" },
            { "forecast3d", "{\"c\":{\"c1\":\"101010100\",\"c3\":\"北京\",\"c10\":\"1\",\"c12\":\"100000\"},"
                + "\"f\":{\"f1\":[{\"fa\":\"01\",\"fb\":\"07\",\"fc\":\"10\",\"fd\":\"5\",\"fe\":\"4\",\"ff\":\"1\",\"fg\":\"1\",\"fh\":\"0\",\"fi\":\"06:22|19:00\"}],\"f0\":\"201312011100\"}}" }
        };

        private readonly List<string> requests = new List<string>();
        /// <summary>
        /// When set, replaces every canned body, letting a test send a reply that lacks the
        /// expected data.
        /// </summary>
        private string answer;
        private WebApplication weatherApi;
        private IWebProxy savedProxy;

        public async Task InitializeAsync()
        {
            weatherApi = await Loopback.Start(async context =>
            {
                // Through a proxy the Host is the weather API's, so entries read
                // "webapi.weather.com.cn/data/?…".
                requests.Add(context.Request.Host + context.Request.Path + context.Request.QueryString);
                await context.Response.WriteAsync(answer ?? Answers[context.Request.Query["type"]]);
            });
            // The proxy is process-wide, so the old one is kept for DisposeAsync to restore.
            savedProxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy(Loopback.Address(weatherApi));
        }

        public async Task DisposeAsync()
        {
            WebRequest.DefaultWebProxy = savedProxy;
            await weatherApi.DisposeAsync();
        }

        [Theory]
        [InlineData("北京,1", "areaid=101010100&type=observe", "当前温度:21(摄氏度)", "当前风向:西风")]
        [InlineData("广州，2", "areaid=101280101&type=index", "指数:穿衣指数", "指数级别:舒适")]
        [InlineData("北京,3", "areaid=101010100&type=forecast3d", "城市:北京", "白天天气现象:多云", "晚上天气现象:小雨",
            "白天风向:南风", "晚上风向:东北风", "白天风力:3-4级", "晚上风力:微风")]
        public void CityAndNumberAnswerTheWeather(string text, string query, params string[] lines)
        {
            var reply = (ResTextMessage)MessageJobTests.Answer(MessageJobTests.Request("text", "<Content><![CDATA[" + text + "]]></Content>"));

            // Exactly one request is sent, and date follows areaid and type in the query.
            Assert.StartsWith("webapi.weather.com.cn/data/?" + query + "&date=", Assert.Single(requests));
            // The short appid and the key follow date in the query.
            Assert.Contains("&appid=YOUR_APP_ID_PREFIX&key=", requests[0]);
            Assert.Equal("user_openid", reply.ToUserName);
            foreach (string line in lines)
            {
                // Each expected line must be followed by a newline, so a line that is only a
                // prefix of a longer one does not pass.
                Assert.Contains(line + "\n", reply.Content);
            }
        }

        [Fact]
        public void UnknownCityAnswersNothingAndSendsNoRequest()
        {
            // An unknown city gets no reply and no request is ever made.
            Assert.Null(MessageJobTests.Answer(MessageJobTests.Request("text", "<Content><![CDATA[火星,1]]></Content>")));
            Assert.Empty(requests);
        }

        [Theory]
        [InlineData("北京,1")]
        [InlineData("北京,2")]
        [InlineData("北京,3")]
        public void ReplyWithoutTheDataAnswersNothing(string text)
        {
            // An empty JSON object for every type: the request is still sent once, but no reply is
            // produced.
            answer = "{}";

            Assert.Null(MessageJobTests.Answer(MessageJobTests.Request("text", "<Content><![CDATA[" + text + "]]></Content>")));
            Assert.Single(requests);
        }

        [Fact]
        public void CodeLookupWorksBeforeAnyCityLookup()
        {
            // Every non-public static ConfigFactory field that holds a dictionary is emptied, so
            // the wind power lookup below runs before any city lookup has filled a table.
            foreach (FieldInfo table in typeof(ConfigFactory).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            {
                (table.GetValue(null) as IDictionary)?.Clear();
            }

            Assert.Equal("3-4级", ConfigFactory.GetWindPower("1"));
            Assert.Equal("101280101", ConfigFactory.GetCityId("广州"));
        }

        [Fact]
        public void ToIntGivesTheDefaultOnlyForNullOrTextThatDoesNotParse()
        {
            // A text that parses to zero yields zero, not the default.
            Assert.Equal(0, ConvertHelper.ToInt("0", 5));
            Assert.Equal(5, ConvertHelper.ToInt("abc", 5));
            Assert.Equal(5, ConvertHelper.ToInt(null, 5));
        }
    }
}
