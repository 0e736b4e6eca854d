/*
 * Reads a binary file of learning records and summarises them by subject. The header is read
 * first, and its RecordCount says how many records follow. The records are grouped by their
 * Subject bytes, decoded with the system default encoding and stripped of NUL padding. Each group
 * is reduced to a record count and a total of minutes. Every read of LeanrnModel or
 * LeanrnModelTime opens and parses the file again, and LeanrnModelTime builds on LeanrnModel.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace GARSAVO.LM.UploadMachineInfomation
{
    public class LLDSFileV1_0
    {
        /// <summary>
        /// With the parameterless constructor the path stays empty, so File.Exists fails and no
        /// file is read.
        /// </summary>
        string filepath = string.Empty;

        public LLDSFileV1_0()
        {
            
        }
        public LLDSFileV1_0(string filepath)
        {
            this.filepath = filepath;
        }

        private Dictionary<string, List<LLDSRecordV1_0>> leanrnModel;
        /// <summary>
        /// Each entry maps a subject to a two-item list: index 0 is the number of sessions, index 1
        /// is the total minutes.
        /// </summary>
        internal Dictionary<string, List<int>> LeanrnModelTime
        {
            get { return ReadModelsInfomation(); }
        }
        internal Dictionary<String, List<LLDSRecordV1_0>> LeanrnModel
        {
            get 
            {
                leanrnModel = GetFileModelName();
                return leanrnModel;
            }

        }

        private LLDSFileHeaderV1_0 fileHeader = new LLDSFileHeaderV1_0();
        public LLDSFileHeaderV1_0 FileHeader
        {
            get { return fileHeader; }
            set { fileHeader = value; }
        }

        private List<LLDSRecordV1_0> recordList = new List<LLDSRecordV1_0>();
        public List<LLDSRecordV1_0> RecordList
        {
            get { return recordList; }
            set { recordList = value; }
        }
        /// <summary>
        /// 读取文件头及所有本地学习记录到RecordList,
        /// 文件不存在时返回false
        /// </summary>
        public bool GetRecordList()
        {
            // When the file is missing, RecordList keeps whatever it held before.
            if (!File.Exists(filepath))
                return false;
            FileInfo fileInfo = new FileInfo(filepath);

            using(FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                using(BinaryReader reader = new BinaryReader(fs))
                {
                    // Clearing first keeps repeated reads from adding the same records again.
                    RecordList.Clear();
                    // The reader moves forward in order, so the header must be read before the
                    // records; a file shorter than RecordCount promises throws
                    // EndOfStreamException.
                    FileHeader.Read(reader);
                    for (int index = 0; index < FileHeader.RecordCount; index++ )
                    {
                        LLDSRecordV1_0 record = new LLDSRecordV1_0();
                        record.Read(reader);
                        RecordList.Add(record);
                    }
                    reader.Close();
                }
                fs.Close();
            }
            return true;
        }

        Dictionary<string, List<int>> ReadModelsInfomation()
        {
            Dictionary<string, List<int>> kvInfomation = new  Dictionary<string , List<int>>();
            Dictionary<string, List<LLDSRecordV1_0>> models = this.LeanrnModel;
            foreach (var key in models.Keys)
            {
                int  learnTimes =0;
                
                DateTime startTime,endTime = DateTime.Now;
                for (int index = 0; index < models[key].Count;index++ )
                {
                    // The time is rebuilt as "year-month-day hour:minute" and parsed with the
                    // current culture, so seconds are dropped; entering at 9:58 and leaving at
                    // 10:03 counts 5 minutes.
                    startTime = DateTime.Parse(models[key][index].EnterT.Year + "-" + models[key][index].EnterT.Month
                                                + "-" + models[key][index].EnterT.Day + " " + models[key][index].EnterT.Hour
                                                + ":" + models[key][index].EnterT.Minute); 
                    endTime = DateTime.Parse(models[key][index].ExitT.Year + "-" + models[key][index].ExitT.Month 
                                                + "-" + models[key][index].ExitT.Day + " " + models[key][index].ExitT.Hour + ":"
                                                + models[key][index].ExitT.Minute);
                    learnTimes += (int)(endTime - startTime).TotalMinutes;
                }
                // The keys are already NUL-free from GetFileModelName, so s equals key and the
                // entry added under s is the one indexed by key.
                string s = key.Replace("\0","");
                if (!kvInfomation.ContainsKey(key))
                {
                    kvInfomation.Add(s,new List<int>());
                    // Two sessions of 30 and 15 minutes give the list [2, 45].
                    kvInfomation[key].Add(models[key].Count);
                    kvInfomation[key].Add(learnTimes);  
                }
            }
            return kvInfomation;
        }
        Dictionary<string,List<LLDSRecordV1_0>> GetFileModelName()
        {

            Dictionary<string, List<LLDSRecordV1_0>> models = new Dictionary<string,List<LLDSRecordV1_0>>();

            try
            {
                this.GetRecordList();
                for (int index = 0; index < RecordList.Count; index++)
                {
                    LLDSRecordV1_0 v1_0record = RecordList[index];
                    // Subject is a fixed-width byte field, and removing the NUL padding makes the
                    // same subject from different records form one key.
                    string name = Encoding.Default.GetString(v1_0record.Subject).Replace("\0", "");
                    // Records keep their file order within each subject's list.
                    if (!models.ContainsKey(name))
                    {
                        models.Add(name, new List<LLDSRecordV1_0>());
                        models[name].Add(v1_0record);
                    }
                    else
                        models[name].Add(v1_0record);
                }
            }
            catch
            { }
            
            // If reading the file throws, the dictionary comes back empty; an error while grouping
            // returns the groups built so far.
            return models;
        }
    }

   

}
