/*
 * Selects which report SmartWeather requests; the member name itself is sent as the type query
 * value.
 */
using System.Web;

namespace Selrerex.WX.Framework.Repository
{
    public enum WeatherType
    {
        /// <summary>
        /// 当前天气
        /// </summary>
        observe =1,
        /// <summary>
        /// 当前天气和今日指数
        /// </summary>
        index = 2,
        /// <summary>
        /// 24小时汇总和3天预报
        /// </summary>
        forecast3d = 3
    }
}
