/*
 * Request entity for text messages; MessageBase.Init fills Content from its element, and MsgType
 * keeps the base value Text.
 */
using System;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 文本消息实体
    /// </summary>
    [Serializable]
    public class TextMessage : MessageBase
    {
        #region Properties
        private string _content;
        /// <summary>
        /// 消息正文
        /// </summary>
        public string Content
        {
            get { return _content; }
            protected set { _content = value; }
        }

        #endregion
    }
}
