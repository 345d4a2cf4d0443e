/*
 * Request entity for image messages; MessageBase.Init fills PicUrl from its element by reflection,
 * alongside the common fields.
 */
using System;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 图片消息实体
    /// </summary>
    [Serializable]
    public class ImageMessage : MessageBase
    {
        public override RequestMsgType MsgType
        {
            get { return RequestMsgType.Image; }
        }
        private string _picurl;

        public string PicUrl
        {
            get { return _picurl; }
            set { _picurl = value; }
        }
    }
}
