/*
 * Downloads one file from a URL into the application folder and runs it, inside a borderless,
 * top-most window near the bottom-right corner of the primary screen. The Load handler starts a
 * thread that deletes any earlier copy and begins an asynchronous WebClient download. The progress
 * and completion handlers then update the bar, the percentage label and the tray tooltip through
 * Invoke. On success with a non-empty file, a running process with a fixed name is closed and the
 * downloaded file is started. Every completion or start failure ends in FormExit, which closes the
 * form and exits the application.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Controls.CustomControls.ZCustomProgressBar;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using LMAutoUpdater.Properties;

namespace LMAutoUpdater
{

    public class AutoUpdateForm : Form
    {
        public AutoUpdateForm()
        {
            InitializeComponent();

            InitializeFace();
            // Runs after InitializeComponent has set the 384x237 client size, so the region
            // matches the final window size.
            this.Region = DrawRegion.GetRegion(this.Width, this.Height, 1);
        }

        public AutoUpdateForm(string dataUrl)
            : this()
        {
            // Used when only a data file is fetched; no update notes are shown.
            this.label1.Text = "正在更新数据...";
            this.downloadUrl = dataUrl;
        }

        public AutoUpdateForm(string serverSoftUrl, string serverSoftUpdateContent)
            : this()
        {
            this.label1.Text = "正在升级学习管家...";
            this.downloadUrl = serverSoftUrl;
            this.lblContent.Text = serverSoftUpdateContent;
        }

        /// <summary>
        /// 初始化窗户外观
        /// </summary>
        private void InitializeFace()
        {
            // Uses full screen bounds, not the working area. For example, a 1920x1080 screen and a
            // 384x237 form give X = 1920-384-10 = 1526 and Y = 1080-237-50 = 793; StartPosition is
            // Manual, so this is kept.
            Location =new Point(Screen.PrimaryScreen.Bounds.Width - this.Size.Width-10,Screen.PrimaryScreen.Bounds.Height-Size.Height-50);

            this.pctDownload.Image = Resources.downloading;
            this.lblLogo.Image = Resources.logo;
            this.BackgroundImage = GetImageFromMap(Resources.bg, Width);
            this.lblMin.Image = Resources.btn_Default;

        }

		/// <summary>
		/// 把图片拉伸到控制器的宽度
		/// </summary>
		/// <param name="image"></param>
		/// <param name="controlWidth"></param>
		/// <returns></returns>
		public Image GetImageFromMap(Image image, int controlWidth)
		{
			// Keeps both halves of the source unscaled and stretches only its middle column. For a
			// 100-pixel-wide source and width 384, the left half covers 0-50, the column fills
			// 50-335, and the right half covers 334-384, overlapping by one pixel. This assumes
			// controlWidth is at least about the source width.
			Image bitmap = new Bitmap(controlWidth, image.Height);

			Graphics g = Graphics.FromImage(bitmap);
			//绘制左侧图片
			g.DrawImage(image, new Rectangle(0, 0, image.Width / 2, image.Height),
				0, 0, image.Width / 2, image.Height, GraphicsUnit.Pixel);
			//绘制重叠部分图片
			using (ImageAttributes attributes = new ImageAttributes())
			{
				// With a one-pixel source strip, the wrap mode repeats that single column across
				// the whole target rectangle.
				attributes.SetWrapMode(WrapMode.TileFlipX);
				g.DrawImage(image,
					new Rectangle(image.Width / 2, 0, (int)(controlWidth - image.Width + 1), image.Height),
					image.Width / 2, 0, 1, image.Height, GraphicsUnit.Pixel, attributes);
			}
			//// 绘制右侧图片
			g.DrawImage(image,
				new Rectangle(controlWidth - image.Width / 2, 0, (int)(image.Width / 2), image.Height),
				image.Width / 2, 0, image.Width / 2, image.Height, GraphicsUnit.Pixel);
			return bitmap;
		}

        private void AutoUpdateForm_Load(object sender, EventArgs e)
        {
            // The thread only starts the asynchronous download and then ends; IsBackground keeps
            // it from holding the process open.
            new Thread(ProcDownloadAsync) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 异步下载
        /// </summary>
        void ProcDownloadAsync()
        {
            var client = new WebClient();
            try
            {
                // The old file is removed before every attempt, so a failed download leaves no
                // stale executable to run.
                if (File.Exists(filePath))// 如果存在则先删除，不管下载成不成功
                {
                    File.Delete(filePath);
                }
                client.DownloadProgressChanged += webClient_DownloadProgressChanged;
                client.DownloadFileCompleted += webClient_DownloadFileCompleted;

                // Returns immediately; the handlers fire later and may not be on the UI thread, so
                // each one marshals control work through Invoke.
                client.DownloadFileAsync(new Uri(downloadUrl), filePath, this);

            }
            catch (Exception)
            {
                // Catches failures such as an invalid URI or a locked file that cannot be deleted,
                // then shows the hint with the URL and shuts down.
                Invoke(new CustomAction(() =>
                    {
                        JCustomMessageBox.ShowDialog(this.errorHint, this.downloadUrl);
                        this.FormExit();
                    }));
            }
        }

        /// <summary>
        /// 文件下载进度变更委托方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            Invoke(new CustomAction(() =>
            {
                // The bar's designer range is 0 to 100, which matches ProgressPercentage.
                this.jctProgressBar.Value = (uint)e.ProgressPercentage;
                this.lblDownoadInfoPercentage.Text = e.ProgressPercentage + "%";
                this.notifyIcon.Text = e.ProgressPercentage + "%";
            }));
        }

        /// <summary>
        /// 下载完成委托方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // After this return, the finally block still runs FormExit, so a failed or
                // cancelled download also ends the application.
                if (e.Error != null || e.Cancelled)
                {
                    Invoke(new CustomAction(() => JCustomMessageBox.ShowDialog(this.errorHint, this.downloadUrl)));
                    return;
                }
                Invoke(new CustomAction(() =>
                {
                    //替代原来的同步方法，防止跨线程引用错误
                    this.jctProgressBar.Value = 100;
                    this.lblDownoadInfoPercentage.Text = "100%";

                    //判断文件是否存在以及是否合法
                    if (File.Exists(filePath))
                    {
                        // Setting Attributes in the initializer marks the downloaded file hidden
                        // on disk before its length is checked.
                        var fileInf = new FileInfo(filePath) { Attributes = FileAttributes.Hidden };
                        //文件大于零时则运行文件
                        if (fileInf.Length > 0)
                        {
                            // This blocks the UI thread until the other process has exited, and
                            // only then starts the new file. A missing or empty file runs nothing,
                            // but the form still exits.
                            this.CloseLearningManager();
                            Process.Start(filePath);
                        }
                    }
                }));
            }
            catch (Exception)
            {
                // Invoke rethrows exceptions from the marshalled block, so a failed Process.Start
                // lands here too.
                JCustomMessageBox.ShowDialog(this.errorHint, this.downloadUrl);
            }
            finally
            {
                this.FormExit();
            }
        }

        /// <summary>
        /// 退出窗体
        /// </summary>
        private void FormExit()
        {
            // Close and Dispose run on the UI thread; Application.Exit then ends the message loop
            // from whichever thread called FormExit.
            Invoke(new CustomAction(() =>
            {
                Close();
                Dispose();
            }));

            //退出应用程序
            Application.Exit();
        }

        /// <summary>
        /// 重绘窗口
        /// </summary>
        /// <param name="e"></param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:丢弃对象之前将其释放", Justification = "<挂起>")]
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Any exception from drawing the border is swallowed, so a drawing failure never
                // escapes OnPaint.
                DrawRegion.DrawAround(e.Graphics, Color.Green, this.Width, this.Height);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 模拟鼠标左键消息拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoUpdateForm_MouseDown(object sender, MouseEventArgs e)
        {
            DragForm.MouseDownMessage(Handle);
        }

        /// <summary>
        /// 关闭学习管家UI
        /// </summary>
        private void CloseLearningManager()
        {
            try
            {
                // The name match is exact and case-sensitive, and the loop breaks after the first
                // match, so at most one instance is closed. CloseMainWindow returns false when
                // there is no main window to ask, and the process is killed in that case. Failures
                // such as access denied are ignored, and the caller still starts the new file.
                var processes = Process.GetProcesses();
                foreach (var process in processes)
                {
                    if (process.ProcessName.Equals("GARSAVOLearningManager"))
                    {
                        if (!process.CloseMainWindow())
                        {
                            process.Kill();
                        }
                        process.WaitForExit();//这里无限等待进程结束
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void lblMin_Click(object sender, EventArgs e)
        {
            // Hiding removes the window from view; the tray icon double-click is what brings it
            // back.
            WindowState = FormWindowState.Minimized;
            this.Visible = false; 
        }

        private void lblMin_MouseEnter(object sender, EventArgs e)
        {
            this.lblMin.Image = Resources.btn_Active;
        }

        private void lblMin_MouseLeave(object sender, EventArgs e)
        {
			this.lblMin.Image = Resources.btn_Default;
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // The Maximized state is not handled here, and MaximizeBox is disabled.
            if (WindowState == FormWindowState.Minimized)
            {
                this.Visible = true;
                WindowState = FormWindowState.Normal;
            }
            else if(WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Minimized;
                this.Visible = false;
            }
        }

       
        /// <summary>
        /// 一个自定义的无参委托
        /// </summary>
        private delegate void CustomAction();

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The tray icon was created in components, so disposing components also removes it
            // from the notification area.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdateForm));
            this.lblMin = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.lblLogo = new System.Windows.Forms.Label();
            this.lblContent = new System.Windows.Forms.Label();
            this.pctDownload = new System.Windows.Forms.PictureBox();
            this.jctProgressBar = new GARSAVO.LM.Controls.CustomControls.ZCustomProgressBar.JCustomProgressBar();
            this.lblDownoadInfoPercentage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pctDownload)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(222)))), ((int)(((byte)(35)))));
            this.lblMin.Location = new System.Drawing.Point(350, 5);
            this.lblMin.MinimumSize = new System.Drawing.Size(24, 21);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(24, 21);
            this.lblMin.TabIndex = 32;
            this.lblMin.MouseLeave += new System.EventHandler(this.lblMin_MouseLeave);
            this.lblMin.Click += new System.EventHandler(this.lblMin_Click);
            this.lblMin.MouseEnter += new System.EventHandler(this.lblMin_MouseEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label1.Location = new System.Drawing.Point(69, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 14);
            this.label1.TabIndex = 33;
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // lblLogo
            // 
            this.lblLogo.Location = new System.Drawing.Point(10, 5);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(202, 25);
            this.lblLogo.TabIndex = 34;
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblContent.Location = new System.Drawing.Point(44, 159);
            this.lblContent.MaximumSize = new System.Drawing.Size(280, 0);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(0, 17);
            this.lblContent.TabIndex = 35;
            // 
            // pctDownload
            // 
            this.pctDownload.BackColor = System.Drawing.Color.Transparent;
            this.pctDownload.ErrorImage = null;
            this.pctDownload.Location = new System.Drawing.Point(46, 80);
            this.pctDownload.Name = "pctDownload";
            this.pctDownload.Size = new System.Drawing.Size(16, 16);
            this.pctDownload.TabIndex = 14;
            this.pctDownload.TabStop = false;
            // 
            // jctProgressBar
            // 
            this.jctProgressBar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(145)))), ((int)(((byte)(93)))));
            this.jctProgressBar.ChunkColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(133)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(133)))), ((int)(((byte)(0)))))};
            this.jctProgressBar.Location = new System.Drawing.Point(46, 112);
            this.jctProgressBar.MaximumValue = ((uint)(100u));
            this.jctProgressBar.MinimumValue = ((uint)(0u));
            this.jctProgressBar.Name = "jctProgressBar";
            this.jctProgressBar.Size = new System.Drawing.Size(279, 20);
            this.jctProgressBar.TabIndex = 31;
            this.jctProgressBar.Text = "jCustomProgressBar1";
            this.jctProgressBar.Value = ((uint)(0u));
            // 
            // lblDownoadInfoPercentage
            // 
            this.lblDownoadInfoPercentage.AutoSize = true;
            this.lblDownoadInfoPercentage.BackColor = System.Drawing.Color.Transparent;
            this.lblDownoadInfoPercentage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(145)))), ((int)(((byte)(93)))));
            this.lblDownoadInfoPercentage.Location = new System.Drawing.Point(331, 118);
            this.lblDownoadInfoPercentage.Name = "lblDownoadInfoPercentage";
            this.lblDownoadInfoPercentage.Size = new System.Drawing.Size(0, 12);
            this.lblDownoadInfoPercentage.TabIndex = 17;
            // 
            // AutoUpdateForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(384, 237);
            this.ControlBox = false;
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.lblLogo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.jctProgressBar);
            this.Controls.Add(this.lblDownoadInfoPercentage);
            this.Controls.Add(this.pctDownload);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AutoUpdateForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AutoUpdateForm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pctDownload)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region UI控件声明

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;
        private PictureBox pctDownload;
        private Label lblDownoadInfoPercentage;
        private JCustomProgressBar jctProgressBar;
        private Label lblMin;
        private Label label1;
        /// <summary>
        /// Its tooltip mirrors the download percentage, and double-clicking it toggles the window.
        /// </summary>
        private NotifyIcon notifyIcon;
        private Label lblLogo;
        private Label lblContent;

        #endregion

        #region 主窗口属性
        /// <summary>
        /// Shown together with downloadUrl whenever starting, finishing or running the download
        /// fails.
        /// </summary>
        private string errorHint = "升级过程中出现错误！请\n\n\n新版学习管家。";

        /// <summary>
        /// Keeps its initial value when only the parameterless constructor runs.
        /// </summary>
        private string downloadUrl = "";
        /// <summary>
        /// A fixed file name in the startup folder: it is deleted before each download, marked
        /// hidden afterwards, and then executed.
        /// </summary>
        private string filePath = Application.StartupPath + @"\LMTmp.exe";
        
        #endregion
    }
}
