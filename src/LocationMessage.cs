/*
 * Request entity for location messages; MessageAnalysis creates it for the location type, and
 * MessageBase.Init fills each property from the element with the same name.
 */
using System;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 位置信息响应实体
    /// </summary>
    [Serializable]
    public class LocationMessage : MessageBase
    {
        private string _label;
        /// <summary>
        /// Location_X and Location_Y are parsed with the invariant culture, so "23.134521" reads
        /// the same under any server locale.
        /// </summary>
        private double _location_x;
        private double _location_y;
        /// <summary>
        /// Scale is read with int.Parse, so a fractional value such as "15.5" throws during Init.
        /// </summary>
        private int _scale;
        /// <summary>
        /// 如果为代理地址，则需要转换获取用户真实位置
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        /// <summary>
        /// 地理位置纬度
        /// </summary>
        public double Location_X
        {
            get { return _location_x; }
            set { _location_x = value; }
        }
        /// <summary>
        /// 地理位置经度
        /// </summary>
        public double Location_Y
        {
            get { return _location_y; }
            set { _location_y = value; }
        }

        public override RequestMsgType MsgType
        {
            get { return RequestMsgType.Location; }
        }

        /// <summary>
        /// 地图缩放大小
        /// </summary>
        public int Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }
    }
}
