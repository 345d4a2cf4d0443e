/*
 * Holds the fields of a music reply; ResMusicMessage writes Title, Description, MusicUrl and
 * HQMusicUrl as CDATA elements under Music.
 */
using System;

namespace Selrerex.WX.Framework
{
    /// <summary>
    /// 音乐
    /// </summary>
    [Serializable]
    public class Music
    {
        /// <summary>
        /// Leaves all fields null, and all four must be set before serialization because XCData
        /// rejects null.
        /// </summary>
        public Music()
        {
        }

        /// <summary>
        /// Arguments map in order to Title, Description, MusicUrl and HQMusicUrl.
        /// </summary>
        public Music(string title, string des, string url, string hqurl)
        {
            this.Title = title;
            this.Description = des;
            this.MusicUrl = url;
            this.HQMusicUrl = hqurl;
        }

        private string  _description;
        public string Description
		{
            get { return _description; }
            set { _description = value; }
		}
        private string _hqmusicurl;
        public string HQMusicUrl
		{
            get { return _hqmusicurl; }
            set { _hqmusicurl = value; }
		}
        private string _musicurl;
        public string MusicUrl
		{
            get { return _musicurl; }
            set { _musicurl = value; }
		}
        private string  _title;
        public string Title
		{
            get { return _title; }
            set { _title = value; }
		}
    }
}
