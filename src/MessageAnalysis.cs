/*
 * Turns a raw request body into a typed request entity. The XML is loaded into an XDocument, the
 * MsgType element selects a MessageBase subclass, and Init copies matching elements into its
 * properties. The stream and string overloads of AnalysisRequest follow the same path and differ
 * only in how the document is loaded. Malformed XML, a missing MsgType element or an unknown type
 * name reach the caller as exceptions.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 解析消息静态方法
    /// </summary>
    public static class MessageAnalysis
    {
        /// <summary>
        /// Returns the populated entity, or null when the type parses but has no case below; keep
        /// this switch in step with the one in the string overload when adding a message type.
        /// </summary>
        public static IRequestMessage AnalysisRequest(Stream stream)
        {
            MessageBase msg = null;
            var document = GetXDocument(stream);
            if (document != null)
            {
                try
                {
                    //获取类型
                    switch (GetRequestMsgType(document))
                    {
                        // Each case only constructs the entity; Init fills it once afterwards, so
                        // a new type needs only a case here and properties named after its
                        // elements.
                        case RequestMsgType.Text:
                            msg = new TextMessage();
                            break;
                        case RequestMsgType.Location:
                            msg = new LocationMessage();
                            break;
                        case RequestMsgType.Image:
                            msg = new ImageMessage();
                            break;
                        case RequestMsgType.Voice:
                            msg = new VoiceMessage();
                            break;

                        case RequestMsgType.Link:
                            msg = new LinkMessage();
                            break;
                        case RequestMsgType.Event:
                            msg = new EventMessage();
                            break;
                        // Any value without a case leaves msg null, and the caller receives null.
                        default:

                            break;
                    }

                    if (msg != null)
                    {
                        msg.Init(document);
                    }
                }
                catch
                {
                    // Rethrows unchanged, keeping the original stack trace.
                    throw;
                }
            }
            return msg;
        }

        /// <summary>
        /// 解析xml请求字符串
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static IRequestMessage AnalysisRequest(string xml)
        {
            MessageBase msg = null;
            var document = GetXDocument(xml);
            if (document != null)
            {
                try
                {
                    //获取类型
                    switch (GetRequestMsgType(document))
                    {
                        case RequestMsgType.Text:
                            msg = new TextMessage();
                            break;
                        case RequestMsgType.Location:
                            msg = new LocationMessage();
                            break;
                        case RequestMsgType.Image:
                            msg = new ImageMessage();
                            break;
                        case RequestMsgType.Voice:
                            msg = new VoiceMessage();
                            break;

                        case RequestMsgType.Link:
                            msg = new LinkMessage();
                            break;
                        case RequestMsgType.Event:
                            msg = new EventMessage();
                            break;
                        default:

                            break;
                    }

                    if (msg != null)
                    {
                        msg.Init(document);
                    }
                }
                catch
                {
                    throw;
                }
            }
            return msg;

        }



        /// <summary>
        /// 获取RequestMsgType
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static RequestMsgType GetRequestMsgType(string str)
        {
            // The parse ignores case, so "text" and "TEXT" both give RequestMsgType.Text; a name
            // not in the enum throws ArgumentException, and a numeric string yields that number
            // even if undefined.
            return (RequestMsgType)System.Enum.Parse(typeof(RequestMsgType), str, true);
        }

        /// <summary>
        /// 获取RequestMsgType
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static RequestMsgType GetRequestMsgType(XDocument doc)
        {
            // Throws NullReferenceException when the root has no MsgType child, and the element
            // name is matched case-sensitively.
            return GetRequestMsgType(doc.Root.Element("MsgType").Value);
        }

        /// <summary>
        ///  获取消息XDocument
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static XDocument GetXDocument(Stream stream)
        {
            //获取原始XML
            using (XmlReader xmlReader = XmlReader.Create(stream))
            {
                // Load reads the whole document before the reader is disposed; with default reader
                // settings, the stream stays open for the caller.
                return XDocument.Load(xmlReader);
            }
        }

        /// <summary>
        /// 获取消息XDocument
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static XDocument GetXDocument(string xml)
        {
            // Malformed or empty XML throws XmlException from Load.
            using (XmlReader xmlReader = XmlReader.Create(new StringReader(xml)))
            {
                return XDocument.Load(xmlReader);
            }
        }
    }
}
