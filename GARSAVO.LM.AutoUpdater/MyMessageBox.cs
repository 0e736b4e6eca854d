using System;
using System.Windows.Forms;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;

namespace GARSAVO.LM.AutoUpdater
{
    /// <summary>
    /// 升级程序的提示框：学习管家的消息框 JCustomMessageBox，只有“确定”按钮
    /// </summary>
    public static class MyMessageBox
    {
        public static DialogResult ShowDialog(string messageText)
        {
            //JCustomMessageBox 在 OwnForm 的线程上以它为所有者显示；升级程序没有主窗体，用一个不显示的窗体（要有窗口句柄）
            using (Form owner = new Form())
            {
                IntPtr handle = owner.Handle;
                JCustomMessageBox.OwnForm = owner;
                return JCustomMessageBox.ShowDialog(messageText, MessageBoxIcon.Exclamation);
            }
        }
    }
}
