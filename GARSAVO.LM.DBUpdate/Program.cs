/*
 * Entry point: creates an UpdateDatabases and calls Start on the main thread.
 */
namespace GARSAVO.LM.DBUpdate
{
    static class Program
    {
        /// <summary>
        /// 更新本地数据库
        /// </summary>
        static void Main()
        {
            new UpdateDatabases().Start();
        }
    }
}
