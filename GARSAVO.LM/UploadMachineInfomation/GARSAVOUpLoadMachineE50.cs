/*
 * Gives the E50 machine its alias and the paths of its serial and learning-record files, both in a
 * GARSAVO folder at the root of the mounted drive.
 */
namespace GARSAVO.LM.ServiceAuxiliaryModules.UploadMachineInfomation
{
    /// <summary>
    /// E50 学习机：本机空间上的 GARSAVO\MachineSn.dat（序列号）与 GARSAVO\LearnRecord.dat（学习记录）
    /// </summary>
    public class GARSAVOUpLoadMachineE50 : GARSAVOUpLoadMachine
    {
        public GARSAVOUpLoadMachineE50(int deviceManufacturesID, string driveName)
            : base(deviceManufacturesID, driveName)
        {
        }

        protected override string ModelAlias
        {
            get { return "E50"; }
        }

        protected override string SnFilePath
        {
            // driveName is prepended unchanged, so it must end in a separator; for example "F:\"
            // gives "F:\GARSAVO\MachineSn.dat".
            get { return driveName + @"GARSAVO\MachineSn.dat"; }
        }

        protected override string LearnRecordFilePath
        {
            get { return driveName + @"GARSAVO\LearnRecord.dat"; }
        }
    }
}
