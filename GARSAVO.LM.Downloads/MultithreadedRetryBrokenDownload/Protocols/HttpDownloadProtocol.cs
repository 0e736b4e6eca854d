/*
 * Gets the resource size and byte ranges over HTTP for the download segments. GetResponseStream
 * creates a new request on each attempt, asks for the inclusive range and keeps the response in a
 * field. The caller reads the returned stream and then calls CloseResponse, as ResourceSegment
 * does on each exit path. GetResourceInfo uses the same request setup without a proxy and disposes
 * its response before returning. Errors are swallowed and retried, so callers only ever see a null
 * result.
 */
namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.Protocols
{
    using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.DownloadResourceManager;
    using System;
    using System.IO;
    using System.Net;


    public class HttpDownloadProtocol : IDownloadProtocol
    {
        /// <summary>
        /// Each request overwrites this field, so CloseResponse closes only the most recent
        /// response.
        /// </summary>
        private HttpWebResponse httpWebResponse;
        private HttpWebRequest httpWebRequest;

        public void CloseResponse()
        {
            // Does nothing before any response has been received.
            if (this.httpWebResponse != null)
            {
                this.httpWebResponse.Close();
            }
        }

        /// <summary>
        /// Tries up to four times and returns null if none succeeds; size comes from
        /// Content-Length, which is -1 when the server sends none.
        /// </summary>
        public ResourceInfo GetResourceInfo(Uri uri)
        {
            for (int i = 0; i <= 3; i++)
            {
                try
                {
                    // For non-HTTP schemes such as ftp, WebRequest.Create returns another request
                    // type. The cast then gives null, every attempt is skipped and null is
                    // returned.
                    HttpWebRequest request = WebRequest.Create(uri) as HttpWebRequest;
                    if (request == null)
                    {
                        continue;
                    }
                    this.InitializeHttpWebRequest(request, null);
                    // The using disposes the response once the info is built, so the field is left
                    // holding a closed response.
                    using (this.httpWebResponse = request.GetResponse() as HttpWebResponse)
                    {
                        if (this.httpWebResponse == null)
                        {
                            continue;
                        }
                        long contentLength = this.httpWebResponse.ContentLength;
                        ResourceInfo info = new ResourceInfo(contentLength);
                        return info;
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Up to four attempts for bytes from..to (inclusive); returns null after all fail. The
        /// response is kept so CloseResponse can release it.
        /// </summary>
        public Stream GetResponseStream(Uri uri, long from, long to, WebProxy webProxy)
        {
            for (int i = 0; i <= 3; i++)
            {
                try
                {
                    this.httpWebRequest = WebRequest.Create(uri) as HttpWebRequest;
                    if (this.httpWebRequest == null)
                    {
                        continue;
                    }
                    this.InitializeHttpWebRequest(this.httpWebRequest, webProxy);
                    // For from 100 and to 199, this sends the header Range: bytes=100-199.
                    this.httpWebRequest.AddRange("bytes", from, to);
                    // GetResponse throws WebException on error statuses; the catch swallows it and
                    // the loop tries again.
                    this.httpWebResponse = this.httpWebRequest.GetResponse() as HttpWebResponse;
                    if (this.httpWebResponse != null)
                    {
                        return this.httpWebResponse.GetResponseStream();
                    }
                    // Reached only when the cast gives null; the request is aborted before the
                    // next attempt.
                    this.httpWebRequest.Abort();
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        private void InitializeHttpWebRequest(HttpWebRequest httpWebRequest, WebProxy webProxy)
        {
            httpWebRequest.UserAgent = "GARSAVO_LM V3.0.0 Release Official Version (compatible; MSIE 6.0; .NET CLR 2.0.50727)";
            httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
            httpWebRequest.CookieContainer = new CookieContainer();
            // Turns off 100-continue, keep-alive and HTTP/1.1 and raises the connection limits so
            // parallel segment requests are not queued behind each other.
            httpWebRequest.ServicePoint.Expect100Continue = false;
            httpWebRequest.ServicePoint.ConnectionLimit = 0x186a0;
            httpWebRequest.KeepAlive = false;
            httpWebRequest.ProtocolVersion = HttpVersion.Version10;
            // DefaultConnectionLimit is process-wide, so it applies to every service point created
            // afterwards, for any host.
            ServicePointManager.DefaultConnectionLimit = 0x3e8;
            // A null proxy keeps the request's default proxy; GetResourceInfo always passes null.
            if (webProxy != null)
            {
                httpWebRequest.Proxy = webProxy;
            }
        }
    }
}
