/*
 * Borderless white 170×70 form, centred on screen, with a transparent label at (50, 29) for its
 * text. Its window shape and its drawn outline both come from the DrawRegion helpers.
 */
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.UserControls.ZWaiting
{
    /// <summary>
    /// 等待窗口（170×70），文字由 WaitingHelper 设置
    /// </summary>
    public class Waiting : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Waiting()
        {
            InitializeComponent();
            // The region is computed from the size set in InitializeComponent, so this line must
            // follow that call.
            this.Region = GARSAVO.LM.Utilities.DrawRegion.GetRegion(this.Width, this.Height, 1);
        }

        #region 窗体事件处理
        /// <summary>
        /// 窗体呈现
        /// </summary>
        private void Waiting_Paint(object sender, PaintEventArgs e)
        {
            GARSAVO.LM.Utilities.DrawRegion.DrawAround(e.Graphics, this.Width, this.Height);
        }
        #endregion

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.lbWaiting = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbWaiting
            // 
            this.lbWaiting.AutoSize = true;
            this.lbWaiting.BackColor = System.Drawing.Color.Transparent;
            this.lbWaiting.Location = new System.Drawing.Point(50, 29);
            this.lbWaiting.Name = "lbWaiting";
            this.lbWaiting.Size = new System.Drawing.Size(0, 12);
            this.lbWaiting.TabIndex = 0;
            // 
            // Waiting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(170, 70);
            this.Controls.Add(this.lbWaiting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Waiting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Waiting";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Waiting_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Label lbWaiting;
        #endregion
    }
}
