/*
 * Request entity for voice messages; it adds no fields, and MessageRepository gives it no reply.
 */
using System;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 语音输入
    /// </summary>
    [Serializable]
    public class VoiceMessage : MessageBase
    {

        public override RequestMsgType MsgType
        {
            get { return RequestMsgType.Voice; }
        }
    }
}
