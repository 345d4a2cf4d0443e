/*
 * Builds the passive reply for each parsed request. GetResponseMessage dispatches on MsgType: text
 * goes to a welcome menu or a weather lookup, subscribe events get the same menu, and music
 * requests reuse a fixed news reply. Each reply swaps the user names so it goes back to the
 * sender, and it stamps the current local time. A null result means no reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selrerex.WX.Framework.Repository;
using Selrerex.WX.Framework.Response;
using System.Web;

namespace Selrerex.WX.Framework
{
    public class MessageRepository : IMessageManage
    {
        public IResponseMessage GetContent(IRequestMessage msg)
        {
            string content = "";
            var txt = msg as TextMessage;
            // Only TextMessage carries Content, so any other request, including those routed here
            // by the default case, gets null.
            if (txt == null) return null;

            content = txt.Content;
            switch (content)
            {
                // Exactly "0" shows the menu; any other text is treated as a city query.
                case "0":
                    return GetWelcome(msg);
                default:
                    return GetWeather(msg);

            }
        }

        public IResponseMessage GetLocation(IRequestMessage msg)
        {
            // Location requests produce no reply.
            return null;
        }

        public IResponseMessage GetMusic(IRequestMessage msg)
        {
            // Returns the same news reply that GetNews builds.
            return GetNews(msg);
        }

        public IResponseMessage GetNews(IRequestMessage msg)
        {
            var reponseMessage = new ResNewsMessage()
            {
                ToUserName = msg.FromUserName,
                FromUserName = msg.ToUserName,
                CreateTime = DateTime.Now,
                Articles = new List<Article>()
            };
            // Four fixed articles are added in order, so the output's ArticleCount is 4; the
            // second passes an empty picture URL instead of null because every field goes into
            // CDATA.
            reponseMessage.Articles.Add(new Article("国资委主任蒋洁敏涉违纪被调查 上任不足半年",
                "【国资委主任蒋洁敏涉嫌严重违纪 正接受调查】记者从中央纪委获悉，国务院国资委主任、党委副书记蒋洁敏涉嫌严重违纪，目前正接受组织调查。",
                "http://img1.gtimg.com/news/pics/hv1/126/223/1407/91547166.jpg",
                "http://news.qq.com/a/20130901/003325.htm"));

            reponseMessage.Articles.Add(new Article("武汉独生女遭父母逼分手 只因男友不是独生子",
                "楚天都市报讯 男友求婚在即，恋情却遭到父母强烈反对，原因是男友不是独生子女，这让龚小姐苦闷不已。要不要找非独生子女做另一半？有人说",
                "",
                "http://news.qq.com/a/20130901/003172.htm"));

            reponseMessage.Articles.Add(new Article("女子不愿接受丈夫有私生子 跪求医师改亲子鉴定",
                "58岁，大多数这个年纪的女性或许已经抛开工作的烦恼，退休在家带孙子享福，或者到处旅游逍遥自在。可是，在重庆市人口和计划生育科",
                "http://img1.gtimg.com/news/pics/hv1/194/171/1407/91533974.jpg",
                "http://news.qq.com/a/20130901/000623.htm"));

            reponseMessage.Articles.Add(new Article("《江湖OL》疯狂周末,让圣物进化",
                "八月的天空，弥漫着思念的气息，你如那紫色的精灵，把我褶皱的情怀舒展。千年的等待，千年的回眸，千年的期盼，在桂花的浓香里，一一飘散开来。原来你就在这里，我拥住了今生的情缘，把八月的天...",
                "http://img.baina.com/Images/Info/201308/201308301447558901.jpg",
                "http://www.baina.com/content/index.html"));

                        

            return reponseMessage;
        }

        public IResponseMessage GetEvent(IRequestMessage msg)
        {
            var eventMessage = msg as EventMessage;
            if(eventMessage != null)
            {
                // Lowercasing lets "subscribe" and "SUBSCRIBE" both match; every other event gets
                // null.
                if (eventMessage.Event.ToLower().Equals("subscribe"))
                {
                    return GetWelcome(msg);
                }
            }           
            return null;
        }

        /// <summary>
        /// 获取欢迎信息及菜单
        /// </summary>        
        /// <returns></returns>
        private IResponseMessage GetWelcome(IRequestMessage msg)
        {
            var reponseMessage = new ResTextMessage
            {
                ToUserName = msg.FromUserName,
                FromUserName = msg.ToUserName,
                CreateTime = DateTime.Now
            };

            StringBuilder result = new StringBuilder();
            // The numbered options match the type number that GetWeather reads after the comma,
            // and "0" matches the case in GetContent.
            result.Append("您好，请回复城市,数字选择服务：").Append("\n\n");
            result.Append("1  天气实况").Append("\n");
            result.Append("2  天气指数").Append("\n");
            result.Append("3  常规预报").Append("\n\n");
            result.Append("例:广州,1").Append("\n");
            result.Append("回复“0”显示此帮助菜单");
            reponseMessage.Content = result.ToString();
            return reponseMessage;
        }

        /// <summary>
        /// 回复天气信息
        /// </summary>        
        /// <returns></returns>
        private IResponseMessage GetWeather(IRequestMessage msg)
        {
            var txt = msg as TextMessage;
            if (txt == null) return null;



            // Full-width commas become ASCII commas before splitting, so "广州，2" and "广州,2" both
            // give city "广州" and type 2, while text without a comma keeps type 1.
            string[] str = txt.Content.Replace(",", ",").Replace("，", ",").Split(',');
            if (str.Length > 0)
            {
                string cityName = str[0];
                //查询类型
                int type = 1;
                if (str.Length > 1)
                    type = ConvertHelper.ToInt(str[1], 1);

                // The type number is parsed from its decimal text, so 2 becomes the WeatherType
                // member with value 2.
                IWeather weather = WeatherFactory.FetchWeather((WeatherType)Enum.Parse(typeof(WeatherType), type.ToString()), cityName);
                string tianqiStr = weather.GetWeather();
                // A null or empty weather text produces no reply.
                if (!string.IsNullOrEmpty(tianqiStr))
                {
                    var reponseMessage = new ResTextMessage
                    {
                        ToUserName = msg.FromUserName,
                        FromUserName = msg.ToUserName,
                        CreateTime = DateTime.Now
                    };
                    reponseMessage.Content = tianqiStr;
                    return reponseMessage;
                }
            }
            return null;
        }

        public IResponseMessage GetResponseMessage(IRequestMessage msg)
        {
            // Image, voice, link and any other types go to GetContent, which returns null because
            // they are not TextMessage.
            switch (msg.MsgType)
            {
                case RequestMsgType.Text:
                    return GetContent(msg);
                case RequestMsgType.Location:
                    return GetLocation(msg);
                case RequestMsgType.Event:
                    return GetEvent(msg);

                default:
                    return GetContent(msg);
            }


        }
    }
}
