/*
 * Keeps process-wide lookup tables loaded from Config/AreaCode.xml under the application base
 * directory. They hold city names by area code, plus display names for wind-direction, wind-power
 * and weather codes. Every lookup triggers loading, on the first call while the area table is
 * empty, so each works whichever is called first; concurrent first calls load the tables once.
 * Every lookup returns an empty string for an unknown key.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;

namespace Selrerex.WX.Framework.Repository
{
    public class ConfigFactory
    {
        /// <summary>
        /// Keyed by area code, though GetCityId scans the values by city name rather than using the
        /// key.
        /// </summary>
        private static IDictionary<string, AreaWrapper> areaDic = new Dictionary<string, AreaWrapper>();
        private static IDictionary<string, string> direction = new Dictionary<string, string>();
        private static IDictionary<string, string> power = new Dictionary<string, string>();
        private static IDictionary<string, string> weathers = new Dictionary<string, string>();
        private static readonly object initLock = new object();

        public static string GetCityId(string city)
        {
            EnsureLoaded();
            foreach (AreaWrapper wrapper in areaDic.Values)
            {
                // Matching is exact and case-sensitive; if two areas share a name, the first in
                // enumeration order wins.
                if (wrapper.CityName.Equals(city))
                    return wrapper.Code;
            }
            return string.Empty;
        }

        public static string GetWindDirection(string code)
        {
            EnsureLoaded();
            // A null code makes ContainsKey throw ArgumentNullException rather than return an
            // empty string.
            if (direction.ContainsKey(code))
            {
                return direction[code];
            }

            return string.Empty;
        }

        public static string GetWindPower(string code)
        {
            EnsureLoaded();
            if(power.ContainsKey(code))
            {
               return  power[code];
            }

            return string.Empty;
        }

        public static string GetWeather(string code)
        {
            EnsureLoaded();
            if (weathers.ContainsKey(code))
            {
                return weathers[code];
            }
            return string.Empty;
        }

        /// <summary>
        /// Loads the tables while the area table is empty. The check and the load run under one
        /// lock, so concurrent first calls load them once and no lookup sees them half filled.
        /// </summary>
        private static void EnsureLoaded()
        {
            lock (initLock)
            {
                if (areaDic.Count == 0)
                {
                    // If the file is missing or has no Area elements, the table stays empty and
                    // loading is retried on every call.
                    init();
                }
            }
        }

        public static void init()
        {
            // Expected layout: a Config root holding Areas/Area, WindDirections/Direction,
            // WindPowers/Power and Weathers/Weather elements. Each element has a code attribute,
            // and its value is the display text.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "AreaCode.xml");
            if (File.Exists(path))
            {
                try
                {
                    XDocument document = XDocument.Load(path);
                    XElement config = document.Element("Config");
                    foreach (XElement element in config.Elements("Areas"))
                    {
                        foreach (XElement item in element.Elements("Area"))
                        {
                            AreaWrapper wrapper = new AreaWrapper(item.Attribute("code").Value, item.Value);
                            // A repeated code, or a second init call after a load, replaces the
                            // entry rather than ending the load.
                            areaDic[wrapper.Code] = wrapper;
                        }
                    }

                    foreach (XElement element in config.Elements("WindDirections"))
                    {
                        foreach (XElement item in element.Elements("Direction"))
                        {
                            direction[item.Attribute("code").Value] = item.Value;
                        }
                    }

                    foreach (XElement element in config.Elements("WindPowers"))
                    {
                        foreach (XElement item in element.Elements("Power"))
                        {
                            power[item.Attribute("code").Value] = item.Value;
                        }
                    }

                    foreach (XElement element in config.Elements("Weathers"))
                    {
                        foreach (XElement item in element.Elements("Weather"))
                        {
                            weathers[item.Attribute("code").Value] = item.Value;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// Pairs an area code with its city name, as read from one Area element.
    /// </summary>
    class AreaWrapper
    {
        public AreaWrapper(string code,string name)
        {
            Code = code;
            CityName = name;
        }

        public string Code
        {

            get;
            set;
        }
        public  string CityName
        {
            get;
            set;
        }
    }
}
