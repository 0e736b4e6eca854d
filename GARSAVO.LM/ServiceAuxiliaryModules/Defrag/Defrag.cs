/*
 * Runs a disk check with repair on a background thread so the caller is not blocked. The drive
 * name is cut to its first two characters and checked to be a letter and a colon. chkDsk.exe is
 * then started hidden, with input, output and error redirected. It is answered "n" once, then
 * polled until it exits or a time cap runs out. WaitingHelper.End is called in every case,
 * including bad input and exceptions.
 */
using System.Threading;
using GARSAVO.LM.Controls.UserControls.ZWaiting;

using System.Diagnostics;

namespace GARSAVO.LM.ServiceAuxiliaryModules.Defrag
{
    public class Defrag
    {
        /// <summary>
        /// 开始磁盘检查并修复错误。
        /// </summary>
        /// <param name="diskName">磁盘名</param>
        public static void CheckDisk(string diskName)
        {
            // IsBackground is set below, so this thread does not keep the process alive at
            // shutdown.
            Thread thr = new Thread(
                    delegate()
                    {
                        Process prc = new Process();
                        try
                        {
                            // A name shorter than two characters makes Substring throw; the empty
                            // catch swallows it and finally still ends the waiting indicator.
                            prc.StartInfo.FileName = "chkDsk.exe";
                            //只取磁盘名的前两位
                            diskName = diskName.Substring(0, 2);
                            if (!char.IsLetter(diskName[0]) || diskName[1] != ':')
                            {
                                // Returning from inside try still runs the finally block, so the
                                // waiting indicator is closed for a rejected name too.
                                return;
                            }
                            // For input "D:\" the arguments become "D:/f".
                            prc.StartInfo.Arguments = diskName + "/f";
                            prc.StartInfo.UseShellExecute = false;
                            prc.StartInfo.CreateNoWindow = true;
                            prc.StartInfo.RedirectStandardInput = true;
                            prc.StartInfo.RedirectStandardOutput = true;
                            prc.StartInfo.RedirectStandardError = true;

                            prc.Start();
                            // Asynchronous reading drains the redirected streams, so the child
                            // does not stall on a full output pipe.
                            prc.BeginErrorReadLine();
                            prc.BeginOutputReadLine();

                            // Waits at most 10 s for the process to exit before answering "n" on
                            // standard input.
                            prc.WaitForExit(10000);
                            prc.StandardInput.WriteLine("n");

                            //otherwise one CPU will be hogged
                            for (int i = 0; !prc.HasExited; i++)
                            {
                                // Caps the polling at 5000 checks of 100 ms each, about 500 s,
                                // after which the process is closed whether or not it has
                                // finished.
                                if (i >= 5000)
                                {
                                    break;
                                }
                                Thread.Sleep(100);
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            prc.Close();
                            WaitingHelper.End();
                        }
                    }
                );
                thr.IsBackground = true;
                thr.Start();
        }
    }
}
