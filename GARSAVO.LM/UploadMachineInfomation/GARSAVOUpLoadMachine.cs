/*
 * Reads one learning machine's serial number and learning record from the drive it is mounted on,
 * then sends them with the model alias to the web service. Subclasses supply only the alias and
 * the two file paths. UploadModelInfo reads the serial first, then the record, and then uploads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSAVO.LM.UploadMachineInfomation;
using GARSAVO.LM.WebServices;

namespace GARSAVO.LM.ServiceAuxiliaryModules.UploadMachineInfomation
{
    /// <summary>
    /// 上传一台学习机的使用信息：从其本机空间读出序列号与学习记录，
    /// 以 {型号别名, 序列号, 学习时间} 发给服务器。各型号给出别名和两个文件在本机空间上的位置。
    /// </summary>
    public abstract class GARSAVOUpLoadMachine
    {
        protected int deviceManufacturesID;
        protected string driveName;

        protected GARSAVOUpLoadMachine(int deviceManufacturesID, string driveName)
        {
            this.deviceManufacturesID = deviceManufacturesID;
            this.driveName = driveName;
        }

        /// <summary>
        /// 型号别名
        /// </summary>
        protected abstract string ModelAlias { get; }

        /// <summary>
        /// 序列号文件（EncrySnV1_0）
        /// </summary>
        protected abstract string SnFilePath { get; }

        /// <summary>
        /// 学习记录文件（LLDSFileV1_0）
        /// </summary>
        protected abstract string LearnRecordFilePath { get; }

        /// <summary>
        /// 读取并上传（在后台线程上运行）。学习时间为 "科目:次数:分钟" 以 ";" 相连
        /// </summary>
        public void UploadModelInfo()
        {
            // Every failure in reading or sending is swallowed, so a bad or missing file just
            // means nothing is sent.
            try
            {
                string sn = new EncrySnV1_0().GetSn(SnFilePath);

                StringBuilder learnTime = new StringBuilder();
                foreach (KeyValuePair<string, List<int>> subject in new LLDSFileV1_0(LearnRecordFilePath).LeanrnModelTime)
                {
                    if (learnTime.Length > 0)
                    {
                        learnTime.Append(';');
                    }
                    // Each subject's list must hold at least two numbers. Example: Math {3, 45}
                    // and English {1, 20} give "Math:3:45;English:1:20".
                    learnTime.AppendFormat("{0}:{1}:{2}", subject.Key, subject.Value[0], subject.Value[1]);
                }

                LMWebServices.UploadMachineInfo(new string[] { ModelAlias, sn, learnTime.ToString() });
            }
            catch (Exception) { }
        }
    }
}
