/*
 * Abstracts a download protocol: ranged response streams for a URI with an optional proxy,
 * resource information lookup and closing the current response.
 */
namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.Protocols
{
    using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.DownloadResourceManager;
    using System;
    using System.IO;
    using System.Net;

    internal interface IDownloadProtocol
    {
        void CloseResponse();
        ResourceInfo GetResourceInfo(Uri uri);
        Stream GetResponseStream(Uri uri, long from, long to, WebProxy webProxy);
    }
}
