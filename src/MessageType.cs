/*
 * Declares the message contracts: an IMessageManage turns one incoming IRequestMessage into an
 * IResponseMessage. Requests and responses share sender, receiver and creation time, and responses
 * serialise themselves to XML through MessageToXml. The enums list the request and reply kinds.
 */
using System;
using System.Xml.Linq;

namespace Selrerex.WX.Framework
{
    public interface IMessageManage
    {
        IResponseMessage GetResponseMessage(IRequestMessage msg);
    }

    public interface IMessage
    {
        DateTime CreateTime { get; }

        String FromUserName { get; }

        String ToUserName { get; }
    }

    public interface IRequestMessage : IMessage
    {
        long MsgId { get; }

        RequestMsgType MsgType { get; }
    }


    public interface IResponseMessage : IMessage
    {

        XDocument MessageToXml();

        Boolean FuncFlag
        {
            get;
            set;
        }

        ResponseMsgType MsgType
        {
            get;
        }
    }

    public enum RequestMsgType
    {
        Text,
        Location,
        Image,
        Voice,
        Link,
        Event
    }

    public enum ResponseMsgType
    {
        Text,
        News,
        Music
    }
}
