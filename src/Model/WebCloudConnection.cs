using System;
using System.IO;
using System.Net;
using System.Text;

namespace SelnoRa.Model
{
    /// <summary>
    /// One request to the cloud service and, once it has run, its outcome: the id the caller got,
    /// the kind of request, the HTTP status, a readable description and the context the result
    /// was put in.
    /// </summary>
    public class WebCloudConnection
    {
        /// <summary>
        /// Cookies of the session, shared by every request of the process.
        /// </summary>
        internal static CookieContainer Cookies = new CookieContainer();

        /// <summary>
        /// Creates a connection for one request.
        /// </summary>
        internal WebCloudConnection(int aId, WebServer.ServiceType aServiceType, string aDescription, object aContext)
        {
            Id = aId;
            ServiceType = aServiceType;
            Description = aDescription;
            Context = aContext;
        }

        /// <summary>
        /// Where the request puts its result (a filled track list, for example).
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Readable label of the request, e.g. "Upload track Boat1".
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Id returned to the caller when the request was queued.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Kind of the request.
        /// </summary>
        public WebServer.ServiceType ServiceType { get; set; }

        /// <summary>
        /// HTTP status of the answer; ServiceUnavailable when the service could not be reached.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Status text of the answer, or the reason the service could not be reached.
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// Body of the answer as text.
        /// </summary>
        internal string ResponseText { get; set; }

        /// <summary>
        /// Body of the answer as bytes.
        /// </summary>
        internal byte[] ResponseBytes { get; set; }

        /// <summary>
        /// Runs the request (GET when aBody is null, otherwise POST) against a path below
        /// WebServer.CloudUrl (or a full address) and keeps the status and body. aCookies, if given,
        /// stands for the session cookies.
        /// </summary>
        internal void Run(string aPath, string aBody, string aContentType = "application/x-www-form-urlencoded", CookieContainer aCookies = null)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(aPath.StartsWith("http") ? aPath : WebServer.CloudUrl + aPath);
                req.CookieContainer = aCookies ?? Cookies;
                req.AllowAutoRedirect = false;
                req.Timeout = 30000;
                if (aBody != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(aBody);
                    req.Method = "POST";
                    req.ContentType = aContentType;
                    req.ContentLength = data.Length;
                    using (Stream s = req.GetRequestStream())
                    {
                        s.Write(data, 0, data.Length);
                    }
                }
                HttpWebResponse resp;
                try
                {
                    resp = (HttpWebResponse)req.GetResponse();
                }
                catch (WebException we)
                {
                    resp = we.Response as HttpWebResponse;
                    if (resp == null) throw;
                }
                using (resp)
                {
                    StatusCode = resp.StatusCode;
                    StatusDescription = resp.StatusDescription;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        resp.GetResponseStream().CopyTo(ms);
                        ResponseBytes = ms.ToArray();
                    }
                    ResponseText = Encoding.UTF8.GetString(ResponseBytes);
                }
            }
            catch (Exception ex)
            {
                StatusCode = HttpStatusCode.ServiceUnavailable;
                StatusDescription = ex.Message;
                ResponseText = "";
                ResponseBytes = new byte[0];
            }
        }
    }
}
