/*
 * Holds one item of a news reply (title, description, picture URL and link); ResNewsMessage writes
 * each item, and MessageRepository.GetNews builds four of them.
 */
using System;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 图文消息
    /// </summary>
    [Serializable]
    public class Article
    {
        /// <summary>
        /// Leaves every field null, so set all four before serialization, since ResNewsMessage
        /// wraps each one in XCData, which rejects null.
        /// </summary>
        public Article()
        {

        }

        /// <summary>
        /// Arguments map in order to Title, Description, PicUrl and Url; pass an empty string
        /// rather than null for a missing picture.
        /// </summary>
        public Article(string title,string des,string pic,string url)
        {
            this.Title = title;
            this.Description = des;
            this.PicUrl = pic;
            this.Url = url;
        }

        private string _description;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _picurl;
        /// <summary>
        /// 图片路径
        /// </summary>
        public string PicUrl
        {
            get { return _picurl; }
            set { _picurl = value; }
        }
        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        private string _url;
        /// <summary>
        /// 链接地址
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
