/*
 * Text reply: ToXml writes Content as a CDATA element, so Content must be non-null before
 * MessageToXml runs.
 */
using System.Xml.Linq;

namespace Selrerex.WX.Framework.Response
{
    /// <summary>
    /// 响应文本消息
    /// </summary>
    public class ResTextMessage : ResMessageBase
    {
        private string _content;
        protected override void ToXml(XElement root)
        {
            root.Add(new XElement("Content", new XCData(Content)));
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

    }
}
