/*
 * One recommendation card with a face picture, a clickable title, up to five subitem rows and a
 * download button. The owner sets ModelName, the ids, Image and ContentList, and setting
 * ContentList places the rows. Clicking the title raises ItemClick with the model and catalog ids.
 * The button raises LoadResource with the distinct source ids of the checked rows. LoadImage,
 * webClientDownloadFile_DownloadCompleted and GetImageUrl form a read-local-then-download path for
 * the face picture that falls back to ErrorImage whenever loading fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.ExtendedControls.ZLabel;
using GARSAVO.LM.Controls.ExtendedControls.ZButton;
using GARSAVO.LM.Common.SysResources.Skins;
using System.Drawing.Drawing2D;
using GARSAVO.LM.Downloads.SmallFileDownloads;
using System.IO;
using GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource.EventArguments;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource
{
    [ToolboxItem(false)]
    public partial class GuessResourceItem : UserControl
    {
        #region Property

        private List<GuessResourceSubitem> contentList = new List<GuessResourceSubitem>();
        private string modelName = string.Empty;
        /// <summary>
        /// A value of -1 marks an id that was never assigned. lblBookName_Click checks it for the
        /// model id, while CatalogId stays -1 whenever the owner assigns none.
        /// </summary>
        private int modelId = -1;
        private int catalogId = -1;
        /// <summary>
        /// Gets or sets the model names.
        /// </summary>
        /// <value>The model names.</value>
        public string ModelName
        {
            get { return modelName; }
            set
            {
                modelName = value;
                // The four leading spaces push the text to the right of the title image, which
                // LoadSkins places at the label's middle-left.
                this.lblBookName.Text = "    " + value;
            }
        }

        /// <summary>
        /// Gets or sets the model Id.
        /// </summary>
        /// <value>The model Id.</value>
        public int ModelId
        {
            get { return modelId; }
            set { modelId = value; }
        }

        /// <summary>
        /// Gets or sets the CatalogId Id.
        /// </summary>
        /// <value>The catalog Id.</value>
        public int CatalogId
        {
            get { return catalogId; }
            set { catalogId = value; }
        }
        /// <summary>
        /// Gets or sets the content list.
        /// </summary>
        /// <value>The content list.</value>
        public List<GuessResourceSubitem> ContentList
        {
            get { return contentList; }
            set
            {
                contentList = value;
                // AddSubItemInfo adds controls without removing those added by an earlier
                // assignment.
                AddSubItemInfo();
            }
        }
        
        /// <summary>
        /// Sets the button text.
        /// </summary>
        /// <value>The button text.</value>
        public string ButtonText
        {
            set { this.jcbtnDownload.Text = value; }
        }

        /// <summary>
        /// Sets the image.
        /// </summary>
        /// <value>The image.</value>
        public Image Image
        {
            // A null value is ignored, so the previous background image stays in place.
            set { if (null != value)
                    pctBookFace.BackgroundImage = value; }
        }

        /// <summary>
        /// Sets the button image.
        /// </summary>
        /// <value>The button image.</value>
        public Image ButtonImage
        {
            set { jcbtnDownload.InitializeBackgroundImages(value); }
        }
        #endregion
        #region custom event
        /// <summary>
        /// This event is raised when user 
        /// clicks the lable.
        /// </summary>
        public event EventHandler<GuessResourceItemClickEventArgs> ItemClick;

        /// <summary>
        /// This event is raised when user 
        /// wants to load resource.
        /// </summary>
        public event EventHandler<GuessResourceLoadEventArgs> LoadResource;
        /// <summary>
        /// when ItemClick,raised the OnItemClick event.
        /// </summary>
        /// <param name="e"> </param>
        protected void OnItemClick(GuessResourceItemClickEventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
        }
        /// <summary>
        /// when LoadResource,raised the OnLoadResource event.
        /// </summary>
        /// <param name="e"> </param>
        protected void OnLoadResource(GuessResourceLoadEventArgs e)
        {
            if (LoadResource != null)
            {
                LoadResource(this, e);
            }
        }
        #endregion
        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="GuessResourceItem"/> class.
        /// </summary>
        public GuessResourceItem()
        {
            InitializeComponent();
            LoadSkins();
        }

        #endregion
        #region Initialization
        /// <summary>
        /// Loads skins for controls.
        /// </summary>
        private void LoadSkins()
        {
            jcbtnDownload.InitializeBackgroundImages(SkinResourcesManager.GetImage("GuessResource_DownLoadBtn"));
            this.lblBookName.Image = SkinResourcesManager.GetImage("GuessResource_Title");
            // ErrorImage is the fallback that every failure branch of the image-loading methods
            // below assigns.
            this.pctBookFace.ErrorImage = SkinResourcesManager.GetImage("GuessResource_default");
        }

        /// <summary>
        /// Adds the sub item info to view.
        /// </summary>
        private void AddSubItemInfo()
        {
            for (int i = 0; i < contentList.Count; i++)
            {
                //只需要显示5行
                if (i == 5)
                {
                    return;
                }
                GuessResourceSubitem subitem = contentList[i];
                // Rows sit at x=130 and y = i*26+50, so the five rows shown start at y = 50, 76,
                // 102, 128 and 154. The loop returns at the sixth item.
                subitem.Location = new Point(130, i * 26 + 50);
                this.Controls.Add(subitem);
            }
        }
        #endregion

        protected void jcbtnDownload_Click(object sender, EventArgs e)
        {
            // Every entry of contentList is scanned, including rows past the fifth that
            // AddSubItemInfo never shows. Only the first occurrence of each checked SourceId is
            // kept, so checked ids 7, 3, 7 give [7, 3]. With nothing checked, the event still
            // fires with an empty list.
            List<int> sourceList = new List<int>();
            for (int i = 0; i < contentList.Count; i++)
            {
                //需要判断如果是有多个文件重复，程序只需要下载一个文件
                int sourceId = contentList[i].SourceId;
                if (contentList[i].Checked && !sourceList.Contains(sourceId))
                {
                    sourceList.Add(sourceId);
                }
            }
            OnLoadResource(new GuessResourceLoadEventArgs(sourceList));
        }

        #region Graphics
        /// <summary>
        /// Draw lines.
        /// </summary>
        /// <param name="e"> </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Drawing.Pen myPen = new System.Drawing.Pen(Color.Silver);
            myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // The dotted line sits 30 px below the title's top. With the label at (127, 12) and a
            // width of 460, it runs from (127, 42) to (440, 42).
            e.Graphics.DrawLine(myPen, new Point(this.lblBookName.Location.X, this.lblBookName.Location.Y + 30),
                                    new Point(this.Width - 20, this.lblBookName.Location.Y + 30));
        }
        #endregion
        #region private methods
        /// <summary>
        /// 异步加载图片
        /// </summary>
        /// <param name="imageDirecotry"></param>
        /// <param name="id"> </param>
        /// <param name="imageUri"> </param>
        private void LoadImage(string imageDirecotry, int id, string imageUri)
        {
            // Pictures are kept as {id}.png in the given directory, which is created on demand. An
            // existing file is used without downloading, and a file that cannot be read falls back
            // to ErrorImage.
            if (!Directory.Exists(imageDirecotry))
            {
                Directory.CreateDirectory(imageDirecotry);
            }
            string fileName = Path.Combine(imageDirecotry, string.Format("{0}.png", id));
            if (File.Exists(fileName))
            {
                try
                {
                    pctBookFace.Image = System.Drawing.Image.FromFile(fileName);
                }
                catch
                {
                    //略过异常，显示缺省的图片  
                    pctBookFace.Image = pctBookFace.ErrorImage;
                }
            }
            else
            {
                string tempImageUri = GetImageUrl(imageUri);
                // An empty source uri shows ErrorImage without starting a download.
                if (string.IsNullOrEmpty(imageUri))
                {
                    pctBookFace.Image = pctBookFace.ErrorImage;
                    return;
                }
                try
                {
                    // The download runs asynchronously, and the picture is set later by
                    // webClientDownloadFile_DownloadCompleted. An exception during setup, such as
                    // new Uri rejecting an empty string from GetImageUrl, shows ErrorImage right
                    // away.
                    WebClientDownloadFile webClientDownloadFile = new WebClientDownloadFile(id, new Uri(tempImageUri), fileName);
                    webClientDownloadFile.DownloadCompleted += new AsyncCompletedEventHandler(webClientDownloadFile_DownloadCompleted);
                    webClientDownloadFile.DownloadAsync();


                }
                catch
                {
                    pctBookFace.Image = pctBookFace.ErrorImage;
                }
            }
        }

        /// <summary>
        /// 设置bitmap的图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webClientDownloadFile_DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // The finished file is found through the event's UserState. If that is not a
                // WebClientDownloadFile, nothing changes, and a file that Image.FromFile cannot
                // read shows ErrorImage.
                WebClientDownloadFile webClientDownload = e.UserState as WebClientDownloadFile;
                if (webClientDownload == null)
                {
                    return;
                }
                pctBookFace.Image = System.Drawing.Image.FromFile(webClientDownload.FileFullName);
            }
            catch
            {
                pctBookFace.Image = pctBookFace.ErrorImage;
            }
        }

        /// <summary>
        /// 将原图片地址转换成url格式
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string GetImageUrl(object obj)
        {
            try
            {
                string uri = obj.ToString();
                // Only text containing '$' is rewritten. The part before the first '$' is kept,
                // '_f_b' is inserted before its extension and a fixed prefix is put in front, so
                // 'a/b.png$9' ends in 'a\b_f_b.png' on Windows. Other text comes back unchanged,
                // and any exception, such as obj being null, yields an empty string.
                if (!string.IsNullOrEmpty(uri) && uri.Contains("$"))
                {
                    uri = uri.Substring(0, uri.IndexOf('$'));
                    uri = "http://pictures.example/img/" + Path.Combine(Path.GetDirectoryName(uri), string.Format("{0}_f_b{1}", Path.GetFileNameWithoutExtension(uri), Path.GetExtension(uri)));
                }
                return uri;
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        private void lblBookName_Click(object sender, EventArgs e)
        {
            // The catalog id is passed even when it is still -1, so handlers must accept that
            // value.
            if(this.modelId != -1)
                OnItemClick(new GuessResourceItemClickEventArgs(this.modelId,catalogId));
        }
    }
}
