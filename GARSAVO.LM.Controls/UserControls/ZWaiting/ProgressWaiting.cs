/*
 * A borderless, skinned popup that shows a progress bar and a percentage label. Callers push
 * progress through the write-only Value property, which hands the update to the form's UI thread
 * with Invoke. The constructor loads the skin and then clips the window to a region from
 * DrawRegion.GetRegion. Paint draws a frame through DrawRegion.DrawAround.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.UserControls.ZWaiting
{
    public class ProgressWaiting : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProgressWaiting()
        {
            InitializeComponent();
            LoadSkins();
            this.Region = GARSAVO.LM.Utilities.DrawRegion.GetRegion(this.Width, this.Height, 1);
        }

        #region 设置进度条读去值
        public int Value
        {
            set
            {
                // Invoke runs the delegate synchronously on the thread that owns the form's
                // handle, so the setter can be called from a worker thread and waits until the
                // update has been applied.
                CustomAction action = null;
                try
                {
                    if (action == null)
                    {
                        action = () =>
                        {
                            this.jCustomProgressBar.Value = (uint)value;
                            // A value of 45 sets the bar to 45 out of its 0-100 range and shows
                            // "45%" in the label.
                            this.lblProprgess.Text = value + "%";
                        };
                    }
                    // Any exception from Invoke, such as one raised before the form's handle
                    // exists or after disposal, is caught and dropped, so that update is lost.
                    this.Invoke(action);
                }
                catch
                { }
            }
        }

        delegate void CustomAction();

        #endregion


        #region 调拨
        /// <summary>
        /// 加载skin
        /// </summary>
        private void LoadSkins()
        {
            this.BackgroundImage = GARSAVO.LM.Common.SysResources.Skins.SkinResourcesManager.GetImage("messagebox_bg");
        }
        #endregion

        #region 窗体事件处理
        /// <summary>
        /// 窗体呈现
        /// </summary>
        private void ProgressWaiting_Paint(object sender, PaintEventArgs e)
        {
            GARSAVO.LM.Utilities.DrawRegion.DrawAround(e.Graphics, this.Width, this.Height);
        }
        #endregion

        #region 动态控件
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbWaiting = new System.Windows.Forms.Label();
            this.lblProprgess = new System.Windows.Forms.Label();
            this.jCustomProgressBar = new GARSAVO.LM.Controls.CustomControls.ZCustomProgressBar.JCustomProgressBar();
            this.SuspendLayout();
            // 
            // lbWaiting
            // 
            this.lbWaiting.AutoSize = true;
            this.lbWaiting.BackColor = System.Drawing.Color.Transparent;
            this.lbWaiting.Location = new System.Drawing.Point(58, 53);
            this.lbWaiting.Name = "lbWaiting";
            this.lbWaiting.Size = new System.Drawing.Size(0, 12);
            this.lbWaiting.TabIndex = 1;
            // 
            // lblProprgess
            // 
            this.lblProprgess.AutoSize = true;
            this.lblProprgess.BackColor = System.Drawing.Color.Transparent;
            this.lblProprgess.Location = new System.Drawing.Point(211, 27);
            this.lblProprgess.Name = "lblProprgess";
            this.lblProprgess.Size = new System.Drawing.Size(0, 12);
            this.lblProprgess.TabIndex = 2;
            // 
            // jCustomProgressBar
            // 
            this.jCustomProgressBar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(154)))), ((int)(((byte)(204)))));
            this.jCustomProgressBar.ChunkColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(190)))), ((int)(((byte)(245))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(214)))), ((int)(((byte)(160)))))};
            this.jCustomProgressBar.Location = new System.Drawing.Point(29, 24);
            this.jCustomProgressBar.MaximumValue = ((uint)(100u));
            this.jCustomProgressBar.MinimumValue = ((uint)(0u));
            this.jCustomProgressBar.Name = "jCustomProgressBar";
            this.jCustomProgressBar.Size = new System.Drawing.Size(176, 15);
            this.jCustomProgressBar.TabIndex = 0;
            this.jCustomProgressBar.Text = "jCustomProgressBar1";
            this.jCustomProgressBar.Value = ((uint)(0u));
            // 
            // ProgressWaiting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(255, 81);
            this.Controls.Add(this.lblProprgess);
            this.Controls.Add(this.lbWaiting);
            this.Controls.Add(this.jCustomProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProgressWaiting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ProgressWaiting";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProgressWaiting_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private GARSAVO.LM.Controls.CustomControls.ZCustomProgressBar.JCustomProgressBar jCustomProgressBar;
        /// <summary>
        /// Public so outside code can set the waiting message; the label starts with no text.
        /// </summary>
        public Label lbWaiting;
        private Label lblProprgess;
        private System.ComponentModel.IContainer components;
        #endregion

        #region ComponentModel 自动生成部分
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
