/*
 * Base for reply entities. It holds the fields shared by every reply, and MessageToXml writes them
 * while calling the ToXml hook so each subclass inserts its own elements in the middle. Subclasses
 * set the MsgType value that is written and override ToXml.
 */
using System.Xml.Linq;

namespace Selrerex.WX.Framework.Response
{
    /// <summary>
    /// 被动响应消息实体基类
    /// </summary>
    public abstract class ResMessageBase : IResponseMessage
    {
        #region Properties
        private string _fromusername;
        /// <summary>
        /// 响应消息的生产者
        /// </summary>
        public string FromUserName
        {
            get { return _fromusername; }
            set { _fromusername = value; }
        }
        private bool _funcflag;
        /// <summary>
        /// 功能标记，设置为1则需要匹配功能（微信官方并没有说明此特性的用法）
        /// </summary>
        public virtual bool FuncFlag
        {
            get { return _funcflag; }
            set { _funcflag = value; }
        }
        private System.DateTime _createtime = new System.DateTime(1900, 1, 1);
        public System.DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// 获取响应信息的类型
        /// </summary>
        public virtual ResponseMsgType MsgType
        {
            get { return ResponseMsgType.Text; }
        }
        private string _tousername;
        /// <summary>
        /// 响应消息接收者
        /// </summary>
        public string ToUserName
        {
            get { return _tousername; }
            set { _tousername = value; }
        }
        #endregion

        /// <summary>
        /// 消息响应内容的输出xml
        /// </summary>
        public virtual XDocument MessageToXml()
        {
            XDocument document = new XDocument();
            document.Add(new XElement("xml"));

            XElement root = document.Root;
            // Null user names are written as empty CDATA instead of throwing.
            root.Add(new XElement("ToUserName", new XCData(ToUserName ?? "")));
            root.Add(new XElement("FromUserName", new XCData(FromUserName ?? "")));
            // Written as seconds from BaseTime minus the eight-hour offset; an unset CreateTime
            // keeps its year-1900 default and gives -2209017600.
            root.Add(new XElement("CreateTime", DateTimeHelper.GetWeixinDateTime(CreateTime)));
            // The enum name is written in lowercase, so ResponseMsgType.News becomes "news".
            root.Add(new XElement("MsgType", new XCData(this.MsgType.ToString().ToLower())));
            // Subclass elements go after MsgType and before FuncFlag, which fixes the element
            // order.
            ToXml(root);
            root.Add(new XElement("FuncFlag", FuncFlag ? "1" : "0"));

            return document;
        }

        protected virtual void ToXml(XElement root)
        {

        }
    }
}
