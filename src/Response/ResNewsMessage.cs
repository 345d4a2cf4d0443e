/*
 * News reply: ToXml writes an ArticleCount and one item element per Article, keeping list order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Selrerex.WX.Framework.Response
{
    /// <summary>
    /// 响应图文消息
    /// </summary>
    public class ResNewsMessage : ResMessageBase
    {
        private IList<Article> _articles;

        protected override void ToXml(XElement root)
        {
            // The count comes from the list itself, so it matches the number of item elements; an
            // empty list gives 0 and an empty Articles element.
            root.Add(new XElement("ArticleCount", Articles.Count));
            var articles = new XElement("Articles");
            foreach (var item in this.Articles)
            {
                // Articles must be set, and no field of any article may be null, because XCData
                // rejects null.
                var itemElement = new XElement("item");
                itemElement.Add(new XElement("Title", new XCData(item.Title)));
                itemElement.Add(new XElement("Description", new XCData(item.Description)));
                itemElement.Add(new XElement("PicUrl", new XCData(item.PicUrl)));
                itemElement.Add(new XElement("Url", new XCData(item.Url)));
                articles.Add(itemElement);
            }
            root.Add(articles);
        }

        #region Properties

        public IList<Article> Articles
        {
            get { return _articles; }
            set { _articles = value; }
        }

        /// <summary>
        /// 图文消息
        /// </summary>
        public override ResponseMsgType MsgType
        {
            get { return ResponseMsgType.News; }
        }
        #endregion

    }
}
