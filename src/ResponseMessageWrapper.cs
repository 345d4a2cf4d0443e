/*
 * Pairs one request with an IMessageManage and asks it for the reply.
 */
using System;
using Selrerex.WX.Framework.Response;

namespace Selrerex.WX.Framework
{
    public class ResponseMessageWrapper
    {

        /// <summary>
        /// Replacing func affects only wrappers created afterwards, since each wrapper calls it
        /// once in its field initializer.
        /// </summary>
        public static Func<IMessageManage> func = () => new MessageRepository();

        private IRequestMessage msg;
        private IMessageManage repManage = func();

        public ResponseMessageWrapper(IRequestMessage message)
        {
            msg = message;
        }        

        public IResponseMessage ExecuteResponse()
        {
            return repManage.GetResponseMessage(msg);
        }
    }
}
