/*
 * Request entity for event pushes; MessageAnalysis creates it for the event type, and
 * MessageBase.Init copies the Event element into Event.
 */
namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 事件消息
    /// </summary>
    public class EventMessage : MessageBase
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public override RequestMsgType MsgType
        {
            get
            {
                return RequestMsgType.Event;
            }
        }

        private string _event;
        /// <summary>
        /// 事件名称 参照枚举
        /// </summary>
        public string Event
        {
            get
            {
                return _event;
            }
            set
            {
                _event = value;
            }
        }
    }
}
