/*
 * Fetches a weather report for a city and turns the JSON reply into readable Chinese text.
 * WeatherFactory maps the city name to an area code through ConfigFactory and hands that code to
 * SmartWeather. That first lookup also loads the code tables the formatters use later.
 * SmartWeather signs the query with HMAC-SHA1, sends it through the retrying GET helper and picks
 * a formatter by WeatherType. Each formatter subclass parses the stored response text and writes
 * one labelled line per field, translating weather, wind-direction and wind-power codes through
 * ConfigFactory.
 */
using System;
using System.Text;
using System.Net;
using System.Security.Cryptography;

namespace Selrerex.WX.Framework.Repository
{
    public class WeatherFactory
    {
        /// <summary>
        /// An unknown city yields an empty area code, which makes GetWeather return an empty string
        /// without sending a request.
        /// </summary>
        public static IWeather FetchWeather(WeatherType type, string cityName)
        {
            string cityId = ConfigFactory.GetCityId(cityName);
            IWeather weather = new SmartWeather(type, cityId);
            return weather;
        }
    }

    /// <summary>
    /// Holds the report kind and area code given at construction; every GetWeather call makes a new
    /// signed request.
    /// </summary>
    public class SmartWeather : IWeather
    {
        private WeatherType _type;
        private string _cityId;
        /// <summary>
        /// appid is embedded in the signed string, and private_key is the HMAC secret.
        /// </summary>
        private string appid = "YOUR_APP_ID";
        private string private_key = "YOUR_PRIVATE_KEY";
        public SmartWeather(WeatherType type, string cityId) 
        {
            _type = type;
            _cityId = cityId;
        }

        public WeatherType Type
        {
            get {
                return _type;
            }
        }

        public string CityId
        {
            get {
                return _cityId;
            }
        }
        /// <summary>
        /// Computes HMAC-SHA1 over the UTF-8 bytes of signatureString, keyed by the UTF-8 bytes of
        /// secretKey. With raw_output the 20 raw bytes come back; otherwise the same bytes come
        /// back as 40 lowercase hex characters. The return type is object, so callers cast to
        /// byte[] or string to match the flag.
        /// </summary>
        private object hash_hmac(string signatureString, string secretKey, bool raw_output = false)
        {
            Encoding encoding = Encoding.UTF8;
            HMACSHA1 hmac = new HMACSHA1(encoding.GetBytes(secretKey));
            hmac.Initialize();
            byte[] buffer = encoding.GetBytes(signatureString);
            if (raw_output)
            {
                return hmac.ComputeHash(buffer);
            }
            else
            {
                return BitConverter.ToString(hmac.ComputeHash(buffer)).Replace("-", "").ToLower();
            }
        }
        public string GetWeather()
        {
            string content = string.Empty;
            // Both checks must pass before any request is made; otherwise content stays empty and
            // is returned as is.
            if (!string.IsNullOrEmpty(Type.ToString()) && !string.IsNullOrEmpty(CityId))
                {
                    DateTime time = DateTime.Now;
                    // The date parameter is local time one hour back, to the minute; e.g. a call
                    // at 14:05 sends a date ending in 1305.
                    time = time.AddHours(-1);
                    string dateStr = time.ToString("yyyyMMddHHmm");
                    // Type.ToString() sends the enum member name, such as forecast3d, not its
                    // number.
                    string url = "http://webapi.weather.com.cn/data/?areaid=" + CityId + "&type=" + Type.ToString() + "&date=" + dateStr + "&appid=YOUR_APP_ID_PREFIX";
                    // param is the query string that gets signed. The key sent is the Base64 form
                    // of its raw HMAC bytes, URL-encoded because Base64 can contain +, / and =.
                    string param = "http://webapi.weather.com.cn/data/?areaid=" + CityId + "&type=" + Type.ToString() + "&date=" + dateStr + "&appid=" + appid;
                    string key = Convert.ToBase64String((byte[])hash_hmac(param, private_key, true));
                    // Uses the helper's three-attempt overload with no timeout, user agent or
                    // cookies, so a null response means all three attempts failed.
                    HttpWebResponse response = HttpWebResponseUtility.CreateGetHttpResponse(url + "&key=" + System.Web.HttpUtility.UrlEncode(key), null, null, null);
                    
                    if(response != null)
                    {
                        // The body is read as UTF-8, whatever charset the response declares.
                        using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            content = reader.ReadToEnd();
                        }
                    }
                }
            if (!string.IsNullOrEmpty(content))
            {
                // A type with no case here returns the raw response text unchanged.
                switch (Type)
                {
                    case(WeatherType.index):
                        IndexWeather weather = new IndexWeather(content);
                        content = weather.WeatherMessage();
                        break;
                    case(WeatherType.observe):
                        ObserveWeather obWeather = new ObserveWeather(content);
                        content = obWeather.WeatherMessage();
                        break;
                    case(WeatherType.forecast3d):
                        Forecast3dWeather f3dWeather = new Forecast3dWeather(content);
                        content = f3dWeather.WeatherMessage();
                        break;
                }
            }
            return content;
        }
    }

    /// <summary>
    /// Base for the formatters: it keeps the raw response text, which the subclasses parse as JSON,
    /// and it returns empty text unless overridden.
    /// </summary>
    abstract class JsonWeather
    {
        protected string jsonText;

        public JsonWeather(string jsonText)
        {
            this.jsonText = jsonText;
        }

        public virtual string WeatherMessage()
        {
            return string.Empty;
        }
    }

    class IndexWeather : JsonWeather
    {
        public IndexWeather(string jsonText) : base(jsonText) { }

        /// <summary>
        /// Writes three lines, name i2, level i4 and content i5, for each non-null entry of the i
        /// array in array order; a missing or empty array gives an empty string.
        /// </summary>
        public override string WeatherMessage()
        {
            LitJson.JsonData json = LitJson.JsonMapper.ToObject(jsonText);
            int count = json.ContainsKey("i") ? json["i"].Count : 0;
            StringBuilder sb = new StringBuilder();
            if (count > 0)
            {
                foreach (LitJson.JsonData j in json["i"])
                {
                    if (j != null)
                    {
                        sb.AppendLine(string.Format("指数:{0}",j["i2"]));
                        sb.AppendLine(string.Format("指数级别:{0}", j["i4"]));
                        sb.AppendLine(string.Format("指数内容:{0}", j["i5"]));
                    }
                }
            }
            return sb.ToString();
        }
    }


    class ObserveWeather : JsonWeather
    {
        public ObserveWeather(string jsonText)
            : base(jsonText)
        {
        }

        /// <summary>
        /// Reports temperature l1, humidity l2, wind force l3 and wind direction l4 from the l
        /// object. l4 is a code looked up in the wind-direction table, and an unknown code prints
        /// an empty value.
        /// </summary>
        public override string WeatherMessage()
        {
            LitJson.JsonData json = LitJson.JsonMapper.ToObject(jsonText);
            StringBuilder sb = new StringBuilder();
            if(json.ContainsKey("l") && json["l"] != null)
            {
                LitJson.JsonData l = json["l"];
                sb.AppendLine(string.Format("当前温度:{0}(摄氏度)", l["l1"]));
                sb.AppendLine(string.Format("当前湿度:{0}(单位%)", l["l2"]));
                sb.AppendLine(string.Format("当前风力:{0}(单位是级)", l["l3"]));
                sb.AppendLine(string.Format("当前风向:{0}", ConfigFactory.GetWindDirection(l["l4"].ToString())));
            }
            return sb.ToString();
        }
    }

    class Forecast3dWeather : JsonWeather
    {
        public Forecast3dWeather(string jsonText)
            : base(jsonText)
        {
        }

        /// <summary>
        /// Writes a city block from c, then one block per non-null entry of f.f1, each ending with
        /// a blank line. fa and fb are weather codes, fe and ff wind-direction codes and fg and fh
        /// wind-power codes, translated through ConfigFactory; the other fields are printed as
        /// received.
        /// </summary>
        public override string WeatherMessage()
        {
            LitJson.JsonData json = LitJson.JsonMapper.ToObject(jsonText);
            StringBuilder sb = new StringBuilder();
            if(json.ContainsKey("c") && json["c"] != null)
            {
                LitJson.JsonData json_city = json["c"];
                sb.AppendLine(string.Format("城市:{0}", json_city["c3"]));
                sb.AppendLine(string.Format("城市级别:{0}", json_city["c10"]));
                sb.AppendLine(string.Format("邮编:{0}", json_city["c12"]));
            }

            if(json.ContainsKey("f") && json["f"] != null)
            {
                LitJson.JsonData f = json["f"];
                if(f.ContainsKey("f1") && f["f1"] != null)
                {
                    // i counts only non-null days, so a null entry leaves no gap; e.g. the entries
                    // day, null, day are headed 一 and 二.
                    int i = 1;
                    foreach(LitJson.JsonData data in f["f1"])
                    {
                        if (data != null)
                        {
                            sb.AppendLine(string.Format("第{0}天预报数据", ToName(i)));
                            sb.AppendLine(string.Format("白天天气现象:{0}", ConfigFactory.GetWeather(data["fa"].ToString())));
                            sb.AppendLine(string.Format("晚上天气现象:{0}", ConfigFactory.GetWeather(data["fb"].ToString())));
                            sb.AppendLine(string.Format("白天天气温度:{0}(摄氏度)", data["fc"]));
                            sb.AppendLine(string.Format("晚上天气温度:{0}(摄氏度)", data["fd"]));
                            sb.AppendLine(string.Format("白天风向:{0}", ConfigFactory.GetWindDirection(data["fe"].ToString())));
                            sb.AppendLine(string.Format("晚上风向:{0}", ConfigFactory.GetWindDirection(data["ff"].ToString())));
                            sb.AppendLine(string.Format("白天风力:{0}", ConfigFactory.GetWindPower(data["fg"].ToString())));
                            sb.AppendLine(string.Format("晚上风力:{0}", ConfigFactory.GetWindPower(data["fh"].ToString())));
                            sb.AppendLine(string.Format("日出日落时间:{0}", data["fi"]));
                            i++;
                            sb.AppendLine();
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps 1 to 9 onto Chinese numerals; any other value gives an empty string, so a tenth day
        /// would be headed 第天预报数据.
        /// </summary>
        private string ToName(int i)
        {
            string result = string.Empty;
            switch (i)
            {
                case(1):
                    result = "一";
                    break;
                case(2):
                    result = "二";
                    break;
                case(3):
                    result = "三";
                    break;
                case(4):
                    result = "四";
                    break;
                case (5):
                    result = "五";
                    break;
                case (6):
                    result = "六";
                    break;
                case (7):
                    result = "七";
                    break;
                case (8):
                    result = "八";
                    break;
                case (9):
                    result = "九";
                    break;
            }
            return result;
        }

    }


}
