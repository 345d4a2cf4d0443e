/*
 * Represents a link request message; it declares no fields and only reports RequestMsgType.Link as
 * its MsgType.
 */
using System;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 链接消息
    /// </summary>
    [Serializable]
    public class LinkMessage : MessageBase
    {

        public override RequestMsgType MsgType
        {
            get { return RequestMsgType.Link; }
        }
    }
}
