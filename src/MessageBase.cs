/*
 * Common base for parsed request entities. It keeps the source XDocument plus the sender,
 * receiver, creation time and message id, and Init fills these and any subclass properties by
 * matching public property names to child elements of the root. Setters are protected, so values
 * come from Init or subclasses; before Init, CreateTime and MsgId keep their field defaults.
 */
using System;
using System.Xml.Linq;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 消息实体基类
    /// </summary>
    [Serializable]
    public abstract class MessageBase : IRequestMessage
    {
        #region Properties

        /// <summary>
        /// 消息类型
        /// </summary>
        public virtual RequestMsgType MsgType
        {
            // Subclasses override this; the base value applies only to one that does not, such as
            // TextMessage.
            get { return RequestMsgType.Text; }
        }


        private XDocument _document;
        /// <summary>
        /// 用户消息XML
        /// </summary>
        public XDocument Document
        {
            get { return _document; }
        }


        private string _fromusername;
        private DateTime _createtime = new DateTime(1900, 1, 1);
        /// <summary>
        /// 消息创建者时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            protected set { _createtime = value; }
        }
        /// <summary>
        /// 消息创建者
        /// </summary>
        public string FromUserName
        {
            get { return _fromusername; }
            protected set { _fromusername = value; }
        }
        private long _msgid = 0;

        public long MsgId
        {
            get { return _msgid; }
            protected set { _msgid = value; }
        }
        private string _tousername;
        /// <summary>
        /// 消息接收者
        /// </summary>
        public string ToUserName
        {
            get { return _tousername; }
            protected set { _tousername = value; }
        }

        #endregion

        /// <summary>
        /// 初始化xml
        /// </summary>
        /// <param name="document"></param>
        internal virtual void Init(XDocument document)
        {
            // Stored first, so Document is set even if a later conversion throws.
            this._document = document;
            var thisType = this.GetType();
            // Lists the public properties of the runtime subclass, inherited ones included, so
            // subclass properties are picked up with no extra code.
            var props = thisType.GetProperties();
            var rootelement = document.Root;
            foreach (var prop in props)
            {
                string key = prop.Name;
                // Lookup is by exact, case-sensitive name, so <Location_X> fills Location_X; a
                // property with no matching element keeps its current value.
                if (rootelement.Element(key) == null)
                    continue;

                // The conversion is chosen by CLR type name, and any type not listed falls through
                // to the string assignment in default.
                switch (prop.PropertyType.Name)
                {
                    case "DateTime":
                        prop.SetValue(this, DateTimeHelper.GetDateTimeFromXml(rootelement.Element(key).Value), null);
                        break;
                    case "Boolean":
                        // For FuncFlag, only the text "1" gives true.
                        if (key == "FuncFlag")
                            prop.SetValue(this, rootelement.Element(key).Value == "1", null);
                        else
                            prop.SetValue(this, rootelement.Element(key).Value, null);
                        break;
                    case "Int32":
                        prop.SetValue(this, int.Parse(rootelement.Element(key).Value), null);
                        break;
                    case "Int64":
                        prop.SetValue(this, long.Parse(rootelement.Element(key).Value), null);
                        break;
                    case "Double":
                        // Double uses the invariant culture, while Int32 and Int64 parse with the
                        // current culture.
                        prop.SetValue(this, double.Parse(rootelement.Element(key).Value, System.Globalization.CultureInfo.InvariantCulture), null);
                        break;
                    case "RequestMsgType":
                        // MsgType is read-only and fixed by the subclass, so it is skipped.
                        break;
                    default:
                        prop.SetValue(this, rootelement.Element(key).Value, null);
                        break;
                }

            }
        }
    }
}
