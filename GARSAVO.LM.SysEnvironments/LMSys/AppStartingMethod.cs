namespace GARSAVO.LM.SysEnvironments.LMSys
{
    /// <summary>
    /// 程序的启动方式
    /// </summary>
    public enum AppStartingMethod
    {
        /// <summary>用户启动</summary>
        NORMAL,
        /// <summary>开机自动启动（参数 1）</summary>
        AUTOSTARTUP,
        /// <summary>由其他程序以命令启动</summary>
        COMMAND
    }
}
