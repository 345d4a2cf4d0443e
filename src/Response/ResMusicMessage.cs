/*
 * Music reply: ToXml adds one Music element holding the four fields of the Music object, placed
 * between MsgType and FuncFlag in the output.
 */
using System.Xml.Linq;

namespace Selrerex.WX.Framework.Response
{
    /// <summary>
    /// 响应音乐消息
    /// </summary>
    public class ResMusicMessage : ResMessageBase
    {
        #region Properties

        private Music _music;

        protected override void ToXml(XElement root)
        {
            // Music must be set, with no null field, before MessageToXml runs, since each field is
            // dereferenced and wrapped in XCData.
            XElement music = new XElement("Music");
            music.Add(new XElement("Title", new XCData(this.Music.Title)));
            music.Add(new XElement("Description", new XCData(this.Music.Description)));
            music.Add(new XElement("MusicUrl", new XCData(this.Music.MusicUrl)));
            music.Add(new XElement("HQMusicUrl", new XCData(this.Music.HQMusicUrl)));
            root.Add(music);
        }

        /// <summary>
        /// 音乐消息
        /// </summary>
        public override ResponseMsgType MsgType
        {
            get { return ResponseMsgType.Music; }
        }

        public Music Music
        {
            get { return _music; }
            set { _music = value; }
        }
        #endregion

    }
}
