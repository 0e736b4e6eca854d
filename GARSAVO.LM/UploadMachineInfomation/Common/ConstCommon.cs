namespace GARSAVO.LM.ServiceAuxiliaryModules.UploadMachineInfomation.Common
{
    /// <summary>
    /// 学习机设备文件的公共常量
    /// </summary>
    public static class ConstCommon
    {
        /// <summary>
        /// 序列号记录的异或密钥（EncrySnV1_0.DecodeSnData 按其算出的位置取用）
        /// </summary>
        public static readonly uint[] EncodeData = { 0x5A3C96E1, 0x1F2E3D4C, 0x0BADF00D, 0x77E8A5C3 };
    }
}
