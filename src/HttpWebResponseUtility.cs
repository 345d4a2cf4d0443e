/*
 * Sends HTTP GET and form-encoded POST requests, retrying failed attempts and returning the first
 * response obtained. The short overloads fix the attempt count at three and hand off to the
 * counted ones. The counted ones build a fresh request on each attempt, swallow any exception,
 * wait one second and try again. A null return means every attempt threw or gave no response, so
 * callers must check for it and dispose the response they get. The POST path also installs a
 * process-wide certificate check when the target is HTTPS.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.IO;
using System.Threading;

namespace Selrerex.WX.Framework
{
    public class HttpWebResponseUtility
    {
        /// <summary>
        /// Sent whenever the caller passes a null or empty userAgent.
        /// </summary>
        private static readonly string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

        /// <summary>
    /// 创建GET方式的HTTP请求
    /// </summary>
    public static HttpWebResponse CreateGetHttpResponse(string url, int? timeout, string userAgent, CookieCollection cookies,int count)
    {
        // A null or empty url is rejected before any attempt; with count zero or negative the loop
        // never runs and null is returned.
        if (string.IsNullOrEmpty(url))
        {
            throw new ArgumentNullException("url");
        }
        HttpWebRequest request = null;
        HttpWebResponse result = null;
        // Attempts run from 1 to count; e.g. count 3 with two failures then a success sleeps about
        // two seconds in total and returns the third response.
        for (int i = 1; i <= count; i++)
        {
            try
            {
                request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = "GET";
                request.UserAgent = DefaultUserAgent;
                if (!string.IsNullOrEmpty(userAgent))
                {
                    request.UserAgent = userAgent;
                }
                // Without a timeout the framework's default request timeout applies.
                if (timeout.HasValue)
                {
                    request.Timeout = timeout.Value;
                }
                // Each attempt gets a new container holding only the supplied cookies.
                if (cookies != null)
                {
                    request.CookieContainer = new CookieContainer();
                    request.CookieContainer.Add(cookies);
                }
                result = request.GetResponse() as HttpWebResponse;
                if (result != null)
                {
                    break;
                }
            }
            catch (Exception)
            {
                // Any failure is swallowed here, including HTTP error statuses that GetResponse
                // raises as WebException; the pause also follows the last failed attempt before
                // null is returned.
                Thread.Sleep(1000);
            }
        }
        return result;
    }
    /// <summary>
    /// Three attempts by default.
    /// </summary>
    public static HttpWebResponse CreateGetHttpResponse(string url, int? timeout, string userAgent, CookieCollection cookies)
    {
        return CreateGetHttpResponse(url, timeout, userAgent, cookies,3);
    }
    public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int? timeout, string userAgent, string Referer, Encoding requestEncoding, CookieCollection cookies)
    {
        return CreatePostHttpResponse(url, parameters, timeout, userAgent, Referer, requestEncoding, cookies, 3);
    }
    /// <summary>
    /// 创建POST方式的HTTP请求
    /// </summary>

    public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int? timeout, string userAgent, string Referer,Encoding requestEncoding, CookieCollection cookies,int count)
    {
        // Both url and requestEncoding are required; the encoding turns the form body into bytes.
        if (string.IsNullOrEmpty(url))
        {
            throw new ArgumentNullException("url");
        }
        if (requestEncoding == null)
        {
            throw new ArgumentNullException("requestEncoding");
        }
        HttpWebRequest request = null;
        HttpWebResponse result = null;
        for (int i = 1; i <= count; i++)
        {
            try
            {
                //如果是发送HTTPS请求
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    // This replaces the certificate callback for every request in the process, not
                    // only this one, and it stays in place after the call returns.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                    request = WebRequest.Create(url) as HttpWebRequest;
                    // HTTPS requests are sent as HTTP/1.0; plain HTTP keeps the default protocol
                    // version.
                    request.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    request = WebRequest.Create(url) as HttpWebRequest;
                }
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                if (!string.IsNullOrEmpty(Referer))
                {
                    request.Referer = Referer;
                }
                if (!string.IsNullOrEmpty(userAgent))
                {
                    request.UserAgent = userAgent;
                }
                else
                {
                    request.UserAgent = DefaultUserAgent;
                }
                if (timeout.HasValue)
                {
                    request.Timeout = timeout.Value;
                }
                if (cookies != null)
                {
                    request.CookieContainer = new CookieContainer();
                    request.CookieContainer.Add(cookies);
                }
                //如果需要POST数据
                if (!(parameters == null || parameters.Count == 0))
                {
                    // Pairs are joined as key=value with & between them, in the dictionary's
                    // enumeration order, and keys and values are written as given, so callers must
                    // encode them; e.g. {a:1, b:x} gives a=1&b=x.
                    StringBuilder buffer = new StringBuilder();
                    // pairCount counts the pairs written so far, so only the first pair lacks the
                    // leading &.
                    int pairCount = 0;
                    foreach (string key in parameters.Keys)
                    {
                        if (pairCount > 0)
                        {
                            buffer.AppendFormat("&{0}={1}", key, parameters[key]);
                        }
                        else
                        {
                            buffer.AppendFormat("{0}={1}", key, parameters[key]);
                        }
                        pairCount++;
                    }
                    byte[] bytes = requestEncoding.GetBytes(buffer.ToString());
                    // Writing the body opens the connection; when parameters are null or empty, no
                    // body is written at all.
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                result = request.GetResponse() as HttpWebResponse;
            }
            catch (Exception)
            {
                Thread.Sleep(1000);
            }
            // The check sits outside the try, so a thrown attempt leaves result null and the loop
            // moves on to the next attempt.
            if (result != null)
            {
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Accepts a server certificate only when the platform reported no SSL policy errors.
    /// </summary>
    private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
    {
        return errors == SslPolicyErrors.None;
    }
}
}
