/*
 * Splits a resource into byte ranges and runs each range on its own background thread, refilling
 * the pool as segments finish. InitializeResourceDownload restarts the saved segments, then
 * DistributeResourceSegment carves new 15 MiB ranges from CurrentPosition until eight are running
 * or the range is used up. Each segment completion re-enters DistributeResourceSegment under one
 * mutex, which frees a slot. Once DownloadedSize reaches ResourceSize, it checks each block's MD5
 * against the expected list and either re-downloads bad blocks once or reports the result through
 * ResourceDownloaded. All positions and sizes live in the shared DownloadInformation record, and
 * changes to its position and thread count are written back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.LocalFile;
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments;
using System.Threading;
using System.Security.Cryptography;

namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.DownloadResourceManager
{
    public class ResourceSegmentFactory
    {
        private DownloadResource downloadResource;
        /// <summary>
        /// The same record held by the resource's info file, so updates here are what gets
        /// persisted and resumed.
        /// </summary>
        private DownloadInformation downloadInformation;
        /// <summary>
        /// 进行分发资源时的资源段大小
        /// </summary>
        private int distributionSegmentSize = 15 * 1024 * 1024;
        /// <summary>
        /// 当前下载的线程个数
        /// </summary>
        private int currentDownloadThreadCount = 0;
        /// <summary>
        /// 下载速度
        /// </summary>
        private long timeCount = 0;
        /// <summary>
        /// Last computed rate, returned unchanged on the read that restarts the measuring window.
        /// </summary>
        private long downloadSpeed = 0;
        /// <summary>
        /// Downloaded size at the start of the current measuring window; startTime below marks its
        /// start time.
        /// </summary>
        private long lastByteCount;
        private DateTime startTime;
        /// <summary>
        /// 下载速度
        /// </summary>
        internal long DownloadSpeed
        {
            // Rate is bytes gained since the window start divided by elapsed seconds, floored;
            // e.g. 3145728 bytes over 2 seconds gives 1572864, returned as 1577984 because 5120 is
            // added to any nonzero rate.
            get
            {
                timeCount += 1;
                DateTime now = DateTime.Now;
                TimeSpan ts = now - startTime;

                // timeCount counts reads; on the 30th read the window restarts at the current size
                // and time, and that read returns the previous rate unchanged.
                if (timeCount == 30) {
                    timeCount = 0;
                    lastByteCount = downloadInformation.DownloadedSize;
                        
                    startTime = now;
                }
                // Zero elapsed seconds return 0 rather than dividing by zero.
                if (ts.TotalSeconds != 0)
                {
                    if (timeCount == 0)
                    {
                        return downloadSpeed;
                    }
                    downloadSpeed = (long)Math.Floor((downloadInformation.DownloadedSize - lastByteCount) / ts.TotalSeconds);
                    if(downloadSpeed == 0)
                    {
                        return 0;
                    }
                    return downloadSpeed + 5120;
                }
                else
                    return 0;
            }
        }
        /// <summary>
        /// 已完成下载的大小
        /// </summary>
        internal long DownloadedSize
        {
            get { return downloadInformation.DownloadedSize; }
        }

        /// <summary>
        /// 当资源被完全下载后被引发
        /// </summary>
        public event EventHandler<ResourceDownloadedEventArgs> ResourceDownloaded;

        protected void OnResourceDownloaded(ResourceDownloadedEventArgs e)
        {
            if (ResourceDownloaded != null)
            {
                ResourceDownloaded(this, e);
            }
        }

        /// <summary>
        /// Serializes DistributeResourceSegment; a Mutex belongs to the thread that acquired it, so
        /// WaitOne and ReleaseMutex sit in the same call.
        /// </summary>
        private Mutex mutexLock = new Mutex();
        /// <summary>
        /// 构造函数
        /// </summary>
        public ResourceSegmentFactory() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="downloadResource"></param>
        public ResourceSegmentFactory(DownloadResource downloadResource)
        {
            this.downloadResource = downloadResource;
            downloadInformation = this.downloadResource.ResourceFile.DownloadInfoFile.DownloadInformation;
        }

        /// <summary>
        /// 开始下载资源
        /// </summary>
        public void InitializeResourceDownload()
        {
            // Starts the speed window at the already saved size, so resumed bytes do not count
            // toward the speed.
            lastByteCount = downloadInformation.DownloadedSize;
            startTime = DateTime.Now;
            // Restarts one segment per saved SegmentInformation; the info file's Read must have
            // loaded at least MaxDownloadThreadNumber entries.
            for (int i = 0; i < downloadInformation.MaxDownloadThreadNumber; i++)
            {
                SegmentInformation si = downloadResource.ResourceFile.DownloadInfoFile.SegmentInformations[i];
                ResourceSegment rs = new ResourceSegment(downloadResource, si);
                rs.ResourceSegmentDownloaded += new EventHandler<ResourceSegmentDownloadedArgs>(resourceSegment_ResourceSegmentDownloaded);
                SegmentDownload(rs);
            }
            // The restarted segments are counted before new ranges are carved.
            currentDownloadThreadCount = downloadInformation.MaxDownloadThreadNumber;

            // A null segment skips the completion checks and only tops up the pool with new
            // ranges.
            DistributeResourceSegment(null, -1);

        }
        /// <summary>
        /// 分发资源段
        /// </summary>
        /// <param name="resourceSegment"></param>
        /// <param name="segmentNumber"></param>
        private void DistributeResourceSegment(ResourceSegment resourceSegment, int segmentNumber)
        {
            mutexLock.WaitOne();
            if (resourceSegment != null)
            {
                // The finished segment frees a slot that the loop below may refill.
                currentDownloadThreadCount -= 1;
                // All bytes are counted, so each block is verified before success is reported.
                if (downloadInformation.DownloadedSize == downloadInformation.ResourceSize)        //下载完成
                {
                    //计算MD5
                    List<int> errorIndex = GetErrorSegmentIndex();
                    int errorCount = errorIndex.Count;
                    if (errorCount == 0)
                    {
                        //资源下载完成
                        OnResourceDownloaded(new ResourceDownloadedEventArgs(true));
                    }
                    else
                    {
                        // Every block differs: NetMD5Error is set and the download is still
                        // reported complete.
                        if (errorCount == downloadResource.MD5Hashs.Length)
                        {
                            downloadResource.NetMD5Error = true;
                            OnResourceDownloaded(new ResourceDownloadedEventArgs(true));
                        }
                        else
                        {
                            // A repair round already ran (DownloadTimeCount of 1 or more), so
                            // remaining mismatches are flagged and accepted.
                            if (downloadInformation.DownloadTimeCount >= 1)
                            {
                                downloadResource.NetMD5Error = true;
                                OnResourceDownloaded(new ResourceDownloadedEventArgs(true));
                            }
                            else if (errorCount > 5)
                            {
                                // On the first check, more than five bad blocks fail the download;
                                // one to five are re-downloaded below.
                                OnResourceDownloaded(new ResourceDownloadedEventArgs(false));
                            }
                            else
                            {
                                downloadInformation.DownloadTimeCount += 1;
                                for (int i = 0; i < errorIndex.Count; i++)
                                {
                                    int erroIndex = errorIndex[i];
                                    // Blocks are 15 MiB except the last; e.g. a 41943040-byte file
                                    // with three hashes has a last block of 41943040 - 2 *
                                    // 15728640 = 10485760 bytes.
                                    long segmentSize = 15 * 1024 * 1024;
                                    if (erroIndex == downloadResource.MD5Hashs.Length - 1)
                                    {
                                        segmentSize = downloadInformation.ResourceSize - erroIndex * segmentSize;
                                    }
                                    // Removes the block from the counted total so the completion
                                    // check does not match until it is counted again; the same
                                    // amount leaves the speed window's base so the measured gain
                                    // is unchanged.
                                    downloadInformation.DownloadedSize = downloadInformation.DownloadedSize - segmentSize;
                                    lastByteCount = lastByteCount - segmentSize;
                                    // The range starts at the block's offset, erroIndex *
                                    // 15728640, and the segment number is the position in
                                    // errorIndex, not the block index.
                                    ResourceSegment rs = new ResourceSegment(downloadResource, (long)erroIndex * 15 * 1024 * 1024, (long)erroIndex * 15 * 1024 * 1024 + segmentSize - 1, i);
                                    rs.ResourceSegmentDownloaded += new EventHandler<ResourceSegmentDownloadedArgs>(resourceSegment_ResourceSegmentDownloaded);
                                    SegmentDownload(rs);
                                    // Each re-download is counted as running so its completion's
                                    // decrement balances it.
                                    currentDownloadThreadCount += 1;
                                }
                            }
                        }
                    }
                }
                else if (downloadInformation.DownloadedSize > downloadInformation.ResourceSize)
                {
                    // More bytes counted than the resource holds is reported as failure.
                    OnResourceDownloaded(new ResourceDownloadedEventArgs(false));
                }
                else if (currentDownloadThreadCount == 0)
                {
                    // Every segment has ended with bytes still missing.
                    OnResourceDownloaded(new ResourceDownloadedEventArgs(false));
                }
            }
            // Tops up to eight running segments regardless of MaxDownloadThreadNumber, which only
            // grows to match.
            while (currentDownloadThreadCount < 8)
            {
                if (resourceSegment == null)
                {
                    // On the initial call the running count serves as the segment number; after a
                    // completion the finished segment's number is reused.
                    segmentNumber = currentDownloadThreadCount;
                }
                // Remaining bytes are EndPosition + 1 - CurrentPosition; e.g. 10485760 left
                // against a 15728640 range size gives quotient 0, so the branch below handles the
                // short tail.
                if ((downloadInformation.EndPosition + 1 - downloadInformation.CurrentPosition) / distributionSegmentSize == 0)
                {
                    if (downloadInformation.EndPosition + 1 - downloadInformation.CurrentPosition == 0)
                    {
                        break;
                    }
                    else if ((downloadInformation.EndPosition + 1 - downloadInformation.CurrentPosition) % distributionSegmentSize != 0)
                    {
                        // The range size shrinks to the leftover, e.g. 10485760, and keeps that
                        // value for the rest of this factory's life.
                        distributionSegmentSize = Convert.ToInt32((downloadInformation.EndPosition + 1 - downloadInformation.CurrentPosition) % distributionSegmentSize);
                        SegmentDownload(CreateResourceSegment(segmentNumber));
                    }
                }
                else if ((downloadInformation.EndPosition + 1 - downloadInformation.CurrentPosition) / distributionSegmentSize > 0)
                {
                    SegmentDownload(CreateResourceSegment(segmentNumber));
                }
                // Counted after each created segment; the break above leaves without counting.
                currentDownloadThreadCount += 1;
                // Raising MaxDownloadThreadNumber and persisting it lets a resumed run restart
                // this many saved segments.
                if (currentDownloadThreadCount > downloadInformation.MaxDownloadThreadNumber)
                {
                    downloadInformation.MaxDownloadThreadNumber = currentDownloadThreadCount;
                    if (!downloadInformation.Write(6)) continue;
                }
            }
            mutexLock.ReleaseMutex();
        }
        /// <summary>
        /// 创建下载段
        /// </summary>
        /// <returns></returns>
        private ResourceSegment CreateResourceSegment(int segmentNumber)
        {
            // The new range starts at CurrentPosition; e.g. at 0 with a 15728640-byte size it
            // covers 0 to 15728639.
            ResourceSegment rs = new ResourceSegment(downloadResource, downloadInformation.CurrentPosition, downloadInformation.CurrentPosition + distributionSegmentSize - 1, segmentNumber);
            rs.ResourceSegmentDownloaded += new EventHandler<ResourceSegmentDownloadedArgs>(resourceSegment_ResourceSegmentDownloaded);
            // CurrentPosition advances and is saved before the segment starts, so a resumed run
            // does not hand out the same range again.
            downloadInformation.CurrentPosition += distributionSegmentSize;
            downloadInformation.Write(4);//更新当前的下载索引
            return rs;
        }
        /// <summary>
        /// 资源段下载完成后被引发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resourceSegment_ResourceSegmentDownloaded(object sender, ResourceSegmentDownloadedArgs e)
        {
            // All segments, initial and re-downloaded, report here with their number.
            DistributeResourceSegment(sender as ResourceSegment, e.Number);
        }

        /// <summary>
        /// 开始下载资源段
        /// </summary>
        /// <param name="resourceSegment"></param>
        private void SegmentDownload(ResourceSegment resourceSegment)
        {
            ParameterizedThreadStart pts = new ParameterizedThreadStart(
            (obj) =>
            {
                ResourceSegment rs = obj as ResourceSegment;
                rs.Download();
            });
            // One new thread per segment; IsBackground means these threads do not keep the process
            // alive.
            Thread downloadThread = new Thread(pts) { IsBackground = true };
            downloadThread.Start(resourceSegment);
        }
        /// <summary>
        /// 获取出错的段索引
        /// </summary>
        /// <returns></returns>
        private List<int> GetErrorSegmentIndex()
        {
            // Any exception, a hash count mismatch or an unhashable file yields an empty list,
            // which the caller treats as every block matching.
            List<int> result = new List<int>();
            try
            {
                // With one expected hash or none, the file is not checked block by block.
                if (downloadResource.MD5Hashs.Length > 1)
                {
                    string localMD5Hashs = GetLocalResourceSegmentMD5Hash(15 * 1024 * 1024, downloadResource.ResourceFile.ResourceFileInfo.FullName);
                    if (localMD5Hashs.Length > 0)
                    {
                        string[] arryLocalMD5Hashs = localMD5Hashs.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        // Indices are compared only when the local block count equals the expected
                        // count.
                        if (arryLocalMD5Hashs.Length == downloadResource.MD5Hashs.Length)
                        {
                            for (int i = 0; i < arryLocalMD5Hashs.Length; i++)
                            {
                                // Ordinal string comparison: local hashes are uppercase hex, so
                                // expected hashes must also be uppercase to match.
                                if (arryLocalMD5Hashs[i] != downloadResource.MD5Hashs[i])
                                {
                                    result.Add(i);
                                }
                            }
                        }
                    }
                }
                return result;
            }
            catch
            {
                return result;
            }
        }
        /// <summary>
        /// 将byte数组转化为字符串
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private string ByteArrayToHexString(byte[] values)
        {
            StringBuilder sb = new StringBuilder();

            foreach (byte b in values)
            {
                // X2 gives two uppercase hex digits per byte, so an MD5 digest becomes 32
                // characters.
                sb.AppendFormat("{0:X2}", b);
            }

            return sb.ToString();
        }
        /// <summary>
        /// 获取资源的每块MD5码
        /// </summary>
        /// <param name="blockSize">块大小</param>
        /// <param name="filePath">完整文件路径</param>
        /// <returns></returns>
        private string GetLocalResourceSegmentMD5Hash(int blockSize, string filePath)
        {
            // Builds hash;hash;...;hash with no separator after a short final block; an empty
            // result means the file could not be fully hashed.
            string resourceSegmentMD5Hash = string.Empty;
            byte[] buffer = new byte[blockSize];
            long fileLength = 0;
            long allLenght = 0;
            int nLength = 0;
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    fileLength = fs.Length;
                    while (true)
                    {
                        // Read may return fewer bytes than asked, so reads accumulate into the
                        // buffer until it holds a full block.
                        nLength = nLength + fs.Read(buffer, nLength, blockSize - nLength);
                        // Zero here means the file ended exactly on a block boundary, or the file
                        // is empty.
                        if (nLength == 0)
                        {
                            break;
                        }
                        else if (nLength == blockSize)
                        {
                            //MD5计算
                            resourceSegmentMD5Hash = resourceSegmentMD5Hash + GetMD5Hash(buffer, 0, nLength) + ";";
                            allLenght = allLenght + nLength;
                            nLength = 0;

                        }
                        else if (fs.Position == fs.Length)
                        {
                            //MD5计算
                            resourceSegmentMD5Hash = resourceSegmentMD5Hash + GetMD5Hash(buffer, 0, Convert.ToInt32(fileLength - allLenght));
                            // The short final block was hashed over fileLength - allLenght bytes;
                            // e.g. 41943040 bytes give two full blocks and a last one of 10485760.
                            allLenght = allLenght + nLength;
                            break;
                        }
                    }
                    fs.Close();
                }
            }
            catch
            {
                // Any read failure zeroes the total, so the length check below fails for a
                // non-empty file.
                allLenght = 0;
            }
            // Hashes are returned only when every byte of the file was covered.
            if (allLenght == fileLength)
            {
                return resourceSegmentMD5Hash;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 获取数据的MD5码
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private string GetMD5Hash(byte[] buffer, int offset, int count)
        {
            try
            {
                // A hashing failure yields an empty string for that block instead of an exception.
                MD5CryptoServiceProvider get_md5obj = new MD5CryptoServiceProvider();
                return ByteArrayToHexString(get_md5obj.ComputeHash(buffer, offset, count));
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
