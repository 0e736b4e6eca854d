using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.LMMainForm
{
    /// <summary>
    /// 学习管家主界面：标题栏、下载区和状态栏由各部件提供。
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            this.Name = "MainForm";
            this.Text = "学习管家";
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(1024, 758);
            this.Font = new Font("宋体", 9F);
        }
    }
}
