/*
 * Static helpers for shell and file chores: showing a file or folder in the file browser, opening
 * a URL off the calling thread, writing an empty XML document, checking for another running copy
 * of the executable, setting attributes on every file under a folder, and writing log lines under
 * the application's result folder. The URL opener and both log writers start a thread and return
 * at once, so callers never see their results or errors. Most members swallow every exception, so
 * a failure shows only as nothing happening.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;

namespace GARSAVO.LM.Utilities
{
    /// <summary>
    /// 通用工具。
    /// </summary>
    public class CommonUtilities
    {
        /// <summary>
        /// 定位文件。
        /// </summary>
        /// <param name="filePath"></param>
        public static void OpenFolderAndSelectFile(string filePath)
        {
            // File.GetAttributes throws when the path does not exist. The empty catch turns that,
            // and any shell launch failure, into a silent no-op.
            try
            {
                // Collapses each doubled backslash into one, so an escaped path such as
                // C:\\data\\x.txt becomes C:\data\x.txt before it is looked up.
                filePath = filePath.Replace("\\\\", "\\");

                //此路径是一个文件夹
                if ((File.GetAttributes(filePath) & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    if (Directory.Exists(filePath))
                        Process.Start(filePath);
                }
                else if (File.Exists(filePath))
                {
                    // For a file, Explorer is started with /select so the parent folder opens with
                    // the file highlighted. The quotes keep a path with spaces as one argument.
                    Process.Start("Explorer", string.Format("/select,\"{0}\"", filePath));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 打开网址。
        /// </summary>
        /// <param name="url"></param>
        public static void ThreadStartUrl(string url)
        {
            // The shell launch runs on a background thread, so a slow default handler does not
            // block the caller and the thread does not keep the process alive at exit.
            new Thread(() =>
            {
                try
                {
                    Process.Start(url);
                }
                catch
                {
                }
            }) { IsBackground = true }.Start();
        }



        /// <summary>
        /// 创建 xml 文件。
        /// </summary>
        protected virtual void CreateXmlFile(string rootElementName, string xmlFilePath)
        {
            // Creates or overwrites the file at xmlFilePath. It writes an XML declaration and one
            // empty, indented element named rootElementName. The finally block closes the writer
            // even if a write throws.
            XmlTextWriter xtw = new XmlTextWriter(xmlFilePath, System.Text.Encoding.UTF8);

            //使用自动缩进便于阅读
            xtw.Formatting = Formatting.Indented;

            //生成一个资源库节点
            try
            {
                xtw.WriteStartDocument();
                xtw.WriteStartElement(rootElementName);
                xtw.WriteEndElement();
                xtw.WriteEndDocument();
                xtw.Close();
            }
            finally
            {
                if (xtw != null)
                    xtw.Close();
            }
        }

        /// <summary>
        /// 检测是否已经有实例在运行。
        /// </summary>
        /// <returns></returns>
        public static bool SingleInstanceRunning()
        {
            // The result is true only when another process with the same process name and main
            // module file name is found and the named mutex did not exist before this call. With
            // no such process it stays false.
            bool IsSingG = false;

            //如果有其它实例，则返回该实例，否则返回 null 。
            Process PreInstance = null;

            //当前进程
            Process _currentProcessInstance = Process.GetCurrentProcess();
            // Reading MainModule here and in the loop is not inside a try, so an exception raised
            // by it reaches the caller.
            string moduleName = _currentProcessInstance.MainModule.ModuleName;
            //通过进程名查找，注意不带 .exe 
            Process[] pInstances = Process.GetProcessesByName(_currentProcessInstance.ProcessName);

            foreach (Process p in pInstances)
            {
                // Skips the current process by Id and takes the first other match. Requiring the
                // same module name as well as the same process name limits matches to the same
                // executable file name.
                if (p.MainModule.ModuleName == moduleName && p.Id != _currentProcessInstance.Id)
                {
                    PreInstance = p;
                    break;
                }
            }

            if (PreInstance != null)
            {
                // Requests initial ownership of a mutex named after the other process's name.
                // createdNew goes into IsSingG: true if this call created the mutex, false if one
                // with that name already existed.
                Mutex _singleton = new Mutex(true, PreInstance.ProcessName, out IsSingG);
            }


            return IsSingG;
        }

        /// <summary>
        /// 设置目录属性。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileAttributes"></param>
        public static void SetDirectoryAttributes(string path, FileAttributes fileAttributes)
        {
            try
            {
                // A path that is not an existing directory returns at once without error.
                if (!Directory.Exists(path))
                    return;

                DirectoryInfo folder = new DirectoryInfo(path);

                // Only files get the new attributes; the directories themselves keep theirs.
                // Assigning replaces the whole attribute set rather than adding flags, so passing
                // Normal clears ReadOnly, Hidden and the rest.
                foreach (FileInfo file in folder.GetFiles())
                    file.Attributes = fileAttributes;

                DirectoryInfo[] subDirectoryList = folder.GetDirectories();

                if(subDirectoryList.Length > 0)
                {
                    for(int i = 0; i < subDirectoryList.Length; i++)
                    {
                        // Each recursive call has its own try, so a failure inside one
                        // subdirectory stops only that subtree, and this loop goes on with the
                        // next sibling.
                        SetDirectoryAttributes(subDirectoryList[i].FullName, fileAttributes);
                    }
                }
                
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// 保存错误文件。
        /// </summary>
        /// <param name="text"></param>
        public static void SaveErrorTxt(string text, bool isError)
        {
            try
            {
                // The file work runs on a new thread so the caller returns at once. Each call gets
                // its own thread, so lines from calls made close together are not guaranteed to
                // land in call order.
                Thread myThread = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                    // The result folder under the executable's directory is created on demand
                    // before either file is opened.
                    if (!Directory.Exists(Application.StartupPath + @"\result\"))
                    {
                        Directory.CreateDirectory(Application.StartupPath + @"\result\");
                    }

                    if (isError)
                    {
                        // When isError is true, each call appends one line to this file, so it
                        // keeps growing across runs.
                        string errorTxtSavePath = Application.StartupPath + @"\result\下载错误.txt";
                        //绑在一起
                        FileStream errorTxtFileStream = new FileStream(errorTxtSavePath, FileMode.Append, FileAccess.Write);
                        StreamWriter errorTxtStreamWriter = new StreamWriter(errorTxtFileStream);

                        errorTxtStreamWriter.WriteLine(text);

                        errorTxtStreamWriter.Flush();
                        errorTxtStreamWriter.Close();
                        errorTxtFileStream.Close();
                    }
                    else
                    {
                        // The other branch uses CreateText, which overwrites the file, so it only
                        // ever holds the text of the latest call.
                        FileInfo errorFileInfo = new FileInfo(Application.StartupPath + @"\result\不能下载.txt");
                        using (StreamWriter sw = errorFileInfo.CreateText())
                        {
                            sw.WriteLine(text);
                        }
                    }
                    }
                    catch
                    {
                    }
                }));
                myThread.Start();
                myThread.IsBackground = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存速度文件。
        /// </summary>
        /// <param name="speed"></param>
        public static void SaveDownloadSpeed(string speed)
        {
            try
            {
                Thread myThread = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                    if (!Directory.Exists(Application.StartupPath + @"\result\"))
                    {
                        Directory.CreateDirectory(Application.StartupPath + @"\result\");
                    }

                    // Each call appends one line: the current local time in the machine's default
                    // format, four spaces, then the speed text as given.
                    string errorTxtSavePath = Application.StartupPath + @"\result\下载速度.txt";
                    
                    //保存下载速度
                    FileStream successTxtFileStream = new FileStream(errorTxtSavePath, FileMode.Append, FileAccess.Write);
                    StreamWriter successTxtStreamWriter = new StreamWriter(successTxtFileStream);

                    successTxtStreamWriter.WriteLine(DateTime.Now.ToString() + "    " + speed);

                    successTxtStreamWriter.Flush();
                    successTxtStreamWriter.Close();
                    successTxtFileStream.Close();
                    }
                    catch
                    {
                    }
                }));
                myThread.Start();
                myThread.IsBackground = true;
            }
            catch
            {
            }
        }
    }
}
