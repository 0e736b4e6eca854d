using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GARSAVO.LM.Controls.ExtendedControls.ZButton
{
    public class JCustomButton : System.Windows.Forms.Button
    {
        private IContainer components;
        protected System.Drawing.Image enabledImage = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MouseHover += new System.EventHandler(this.JButton_MouseHover);
            this.EnabledChanged += new System.EventHandler(this.JButton_EnabledChanged);
            this.ResumeLayout(false);

        }
        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolTip ToolTip { get { return toolTip; } }
        #region ToolTipText
        private ToolTip toolTip = new ToolTip();
        private string toolTipText = string.Empty;

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; }
        }
        #endregion
        /// <summary>
        /// 是否可以响应选择
        /// </summary>
        public bool Selectable
        {
            get { return this.GetStyle(ControlStyles.Selectable); }
            set { this.SetStyle(ControlStyles.Selectable, value); }
        }
        #region BackgroundImage
        protected System.Drawing.Image[] backgroundImages = new System.Drawing.Image[3];
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public System.Drawing.Image[] BackgroundImages
        {
            get { return backgroundImages; }
            set { backgroundImages = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image EnabledImage
        {
            get { return enabledImage; }
            set
            {
                enabledImage = value;
                if (!this.Enabled && enabledImage != null)
                {
                    this.BackgroundImage = enabledImage;
                }
            }
        }

        #endregion
        #endregion Properties
        #region Constructors
        public JCustomButton()
        {
            InitializeComponent();
        }
        #endregion
        #region Methods
        #region 初始化背景图像
        public virtual void InitializeBackgroundImages(System.Drawing.Image image)
        {
            if (image == null) { return; }
            if (!this.DesignMode)
            {
                for (int i = 0; i < backgroundImages.Length; i++)
                {
                    backgroundImages[i] = new Bitmap(image.Width, image.Height / backgroundImages.Length);
                    System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(backgroundImages[i]);
                    g.DrawImage(image, 0, 0,
                        new Rectangle(new Point(0, i * backgroundImages[i].Height),
                            backgroundImages[i].Size),
                            GraphicsUnit.Pixel);
                }
                if (backgroundImages[0] != null)
                {
                    this.BackgroundImage = backgroundImages[0];
                }
            }
        }
        #endregion
        #region 显示状态图像
        /// <summary>
        /// 显示第 index 个状态图像（0 正常，1 鼠标移入，2 按下）
        /// </summary>
        protected virtual void ShowBackgroundImage(int index)
        {
            if (backgroundImages[index] != null)
            {
                this.BackgroundImage = backgroundImages[index];
            }
        }
        #endregion
        #endregion
        #region Events
        private void JButton_EnabledChanged(object sender, System.EventArgs e)
        {
            if (this.Enabled)
            {
                if (backgroundImages[0] != null)
                {
                    this.BackgroundImage = backgroundImages[0];
                    return;
                }
            }
            else
            {
                if (enabledImage != null)
                {
                    this.BackgroundImage = enabledImage;
                    return;
                }
            }
        }

        private void JButton_MouseHover(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(toolTipText))
            {
                toolTip.SetToolTip(this as Control, toolTipText);
                return;
            }
        }
        #endregion
    }
}
