/*
 * Starts the update window, choosing its constructor by argument count: none, the first argument,
 * or the first two, with any further ones ignored. JCustomMessageBox.OwnForm is set to the form
 * before its message loop runs.
 */
using System.Windows.Forms;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;

namespace LMAutoUpdater
{
    static class Program
    {
        /// <summary>
        /// 下载并运行安装包：无参数、数据地址，或软件地址和升级内容
        /// </summary>
        [System.STAThread]
        static void Main(string[] args)
        {
            AutoUpdateForm form = args.Length == 0 ? new AutoUpdateForm() : args.Length == 1 ? new AutoUpdateForm(args[0]) : new AutoUpdateForm(args[0], args[1]);
            JCustomMessageBox.OwnForm = form;
            Application.Run(form);
        }
    }
}
