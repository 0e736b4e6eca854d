/*
 * Refreshes every table listed in the XML config against the local database files. Each table's
 * latest local update time is read, remote data is fetched with that time, and the rows are
 * merged. Afterwards, each distinct database file is compacted. When the run ends, a "finished"
 * message is sent over the pipe client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GARSAVO.LM.DBUpdate.DataProvider;
using GARSAVO.LM.WebServices;
using GARSAVO.LM.Pipe;

namespace GARSAVO.LM.DBUpdate
{
    public class UpdateDatabases
    {
        public void Start()
        {
            string AppDbDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Databases\");
            if (!Directory.Exists(AppDbDirectory))
            {
                Directory.CreateDirectory(AppDbDirectory);
            }
            Update(AppDbDirectory);
            PipeClient pipeClient = new PipeClient(".", "EEBBKLM_MainPipe");
            // This is sent after Update returns, including when the config file is missing and
            // nothing was updated.
            pipeClient.SendMessage(PipeMessageType.StartCommand, "DataUpdateFinished");
        }

        private void Update(string AppDbDirectory)
        {
            string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\UpdateDatabasesConfig.xml");
            Dictionary<string, string> dictionary = OleDataProvider.GetConfigInfo(configPath);
            if (dictionary == null)
            {
                return;
            }

            Dictionary<string, object> dbPathDic = TraverseUpdate(AppDbDirectory, dictionary);
            OleDataProvider.CompressAccessDB(dbPathDic);
        }

        private Dictionary<string, object> TraverseUpdate(string AppDbDirectory, Dictionary<string, string> dictionary)
        {
            Dictionary<string, object> dbPathDic = new Dictionary<string, object>();
            string fileName = string.Empty;
            foreach (string key in dictionary.Keys)
            {
                // The path is the database attribute from the config plus ".EDBC", so tables
                // naming the same database share one file, which is recorded once for compaction.
                fileName = AppDbDirectory + dictionary[key] + ".EDBC";
                if (!dbPathDic.ContainsKey(fileName))
                {
                    dbPathDic.Add(fileName, null);
                }
                // Tables are processed in dictionary order, so a table that GeneratorData
                // cross-checks against another should follow it in the config.
                CaptureAndGeneratorData(fileName, key);
            }
            WebClients.Dispose();
            return dbPathDic;
        }

        private void CaptureAndGeneratorData(string fileName, string tableName)
        {
            // Exceptions are swallowed for each table, so one table's failure does not stop the
            // others or the later compaction. Only the first table in the returned set is merged.
            try
            {
                string updateTime = OleDataProvider.GetLastUpdateTime(fileName, tableName);
                DataSet dataSet = WebClients.CaptureData(tableName, updateTime);
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    OleDataProvider.GeneratorData(fileName, tableName, dataSet.Tables[0]);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
