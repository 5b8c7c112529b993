// Stand-in for the outside HTTP helper library that the form was written against. It holds only
// what GetExpressInfo uses, and makes the real request with System.Net's HttpWebRequest.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
namespace GetExpressStatus
{
    public enum ResultType { String }

    public class HttpItem
    {
        public string URL { get; set; }
        public string Method { get; set; }
        public bool IsToLower { get; set; }
        public string Cookie { get; set; }
        public string Referer { get; set; }
        public string Postdata { get; set; }
        public int Timeout { get; set; }
        public int ReadWriteTimeout { get; set; }
        public string UserAgent { get; set; }
        public string ContentType { get; set; }
        public bool Allowautoredirect { get; set; }
        public string ProxyIp { get; set; }
        public ResultType ResultType { get; set; }
    }

    public class HttpResult
    {
        public string Html { get; set; }
    }

    public class HttpHelper
    {
        /// <summary>
        /// Never throws: when the request fails, Html holds the failure's message.
        /// </summary>
        public HttpResult GetHtml(HttpItem item)
        {
            HttpResult result = new HttpResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                request.Method = item.Method.ToUpper();
                request.ContentType = item.ContentType;
                request.Referer = item.Referer;
                request.UserAgent = item.UserAgent;
                request.Timeout = item.Timeout;
                request.ReadWriteTimeout = item.ReadWriteTimeout;
                request.AllowAutoRedirect = item.Allowautoredirect;
                request.Proxy = string.IsNullOrEmpty(item.ProxyIp) ? null : new WebProxy(item.ProxyIp);
                if (!string.IsNullOrEmpty(item.Cookie))
                    request.Headers[HttpRequestHeader.Cookie] = item.Cookie;
                if (!string.IsNullOrEmpty(item.Postdata))
                {
                    byte[] body = Encoding.UTF8.GetBytes(item.Postdata);
                    using (Stream stream = request.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    string charset = Regex.Match(response.ContentType ?? "", "(?<=charset=)[^;]+", RegexOptions.IgnoreCase).Value.Trim('"', ' ');
                    Encoding encoding = charset.Length > 0 ? Encoding.GetEncoding(charset) : Encoding.UTF8;
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                        result.Html = reader.ReadToEnd();
                }
                if (item.IsToLower)
                    result.Html = result.Html.ToLower();
            }
            catch (Exception ex)
            {
                result.Html = ex.Message;
            }
            return result;
        }
    }
}
