/*
 * Builds the "guess resource" section of the home page. AddGuessResources starts
 * RecommandModular.GetGuessClassify on a background thread, and RecommandOverEvent delivers a
 * dictionary of recommendations to RecommandModular_RecommandOverEvent. That handler turns each
 * entry into a GuessResourceItem, gives it a face tile cut from a shared sprite sheet and one
 * subitem per file, and replaces the flow panel's contents. It then raises AddItemEnd. Clicks and
 * download requests from the cards are re-raised as Selected and LoadResource, so callers
 * subscribe only to this view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource.EventArguments;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Utilities.Helpers;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.LocalDataProviders.Caches.DataStructures;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.DownloadZone.Core.RecommendResource;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource
{
    /// <summary>
    /// This class module simply displays the 
    /// "guess resource" module.
    /// </summary>
    public partial class GuessResourceView : UserControl
    {
        #region Member Variable(s)

        public event EventHandler<GuessResourceItemClickEventArgs> Selected;

        public event EventHandler<GuessResourceLoadEventArgs> LoadResource;

        /// <summary>
        /// Represents the method that handles an event that has no event data;
        /// </summary>
        private delegate void CustomAction();
        #endregion
        #region Event Handling
        /// <summary>
        /// when add item end,raised the OnAddItemEnd event.
        /// </summary>
        public event EventHandler<GuessResourceLoadEventArgs> AddItemEnd;
        protected void OnAddItemEnd(GuessResourceLoadEventArgs e)
        {
            if (AddItemEnd!=null)
            {
                AddItemEnd(this,e);
            }
        }
        protected void OnSelected(GuessResourceItemClickEventArgs e)
        {
            if (Selected != null)
            {
                Selected(this, e);
            }
        }
        protected void OnLoadResource(GuessResourceLoadEventArgs e)
        {
            if (LoadResource != null)
            {
                LoadResource(this, e);
            }
        }
        #endregion
        #region Member Variable(s)
        /// <summary>
        /// The keys have the form '#name#' and map to 128x128 tiles. The dictionary is filled once
        /// by TakeGuessResourceImage and reused for every later rebuild.
        /// </summary>
        private Dictionary<string, System.Drawing.Image> gussResourceImageDictionary = new Dictionary<string, Image>();
        #endregion
        #region Constructor(s)
       public GuessResourceView()
        {
            //
            //Initialize the components
            //
            InitializeComponent();
            RegisterEvent();
        }
        #endregion
        /// <summary>
        /// Registers the recommend finished event.
        /// </summary>
        private void RegisterEvent()
        {
            // Removing the handler before adding it keeps at most one subscription of this
            // instance's handler on the event.
            RecommandModular.RecommandOverEvent-=new EventHandler<RecommandEventArgs>(RecommandModular_RecommandOverEvent);
            RecommandModular.RecommandOverEvent += new EventHandler<RecommandEventArgs>(RecommandModular_RecommandOverEvent);      
        }
        /// <summary>
        /// Cuts the module images out of the module face image.
        /// </summary>
        private void TakeGuessResourceImage()
        {
            // Once any tile has been stored, the sprite sheet is not read again. A partially
            // filled dictionary from an earlier failure is also kept as it is.
            if (gussResourceImageDictionary.Count > 0)
            {
                return;
            }
            try
            {
                // Module names come from the comma-separated ImagesName value in
                // Config\CommonConfig.ini. Their order must match the tile order in
                // GuessResource_moduleFace.png.
                string modelList = INIFileHelper.GetStringKeyValue("ModuleImages", "ImagesName", LMSysEnvironment.StartupPath + @"\Config\CommonConfig.ini");
                string[] modelArray = modelList.Split(',');
                Image faceImage = ImageManager.GetImage(System.IO.Path.Combine(LMSysEnvironment.StartupPath, "Images", "GuessResource", "GuessResource_moduleFace.png"));
                int x = 0, y = 0;
                for (int index = 1, len = modelArray.Length; index <= len; index++)
                {
                    Image m_SubImage = new Bitmap(128, 128);
                    Graphics g = Graphics.FromImage(m_SubImage);
                    g.DrawImage(faceImage, 0, 0, new Rectangle(x, y, 128, 128), GraphicsUnit.Pixel);
                    x += 128;
                    // Tiles are read left to right, eight per row. Index 8 moves y to 128 and
                    // resets x, so the ninth name gets the tile at (0, 128) and the tenth the tile
                    // at (128, 128).
                    if ((index % 8) == 0)
                    {
                        y += 128;
                        x = 0;
                    }
                    // A duplicate name makes Add throw. The empty catch swallows it, which keeps
                    // the tiles stored before it and skips the rest.
                    gussResourceImageDictionary.Add("#" + modelArray[index - 1] + "#", m_SubImage);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts loading the guess resources in the background.
        /// </summary>
        public void AddGuessResources()
        {
            Thread thread = new Thread(new ThreadStart(RecommandModular.GetGuessClassify));
            // A background thread does not keep the process alive when the application exits.
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// recommand event finished process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RecommandModular_RecommandOverEvent(object sender, RecommandEventArgs e)
        {
            // Control changes go through Invoke so they run on the thread that owns this control's
            // handle. ProhibitionDraw and RelieveDraw are paired around the whole rebuild, and the
            // finally block makes sure RelieveDraw runs even if building an item throws.
            this.Invoke(new CustomAction(() =>
            {
                Win32Function.ProhibitionDraw(this.Handle);
            }));
            try
            {
                //add gusse resource info 
                var recommandClassifyDictionary = e.RecommadnClassifyDictionary;
                TakeGuessResourceImage();
                if (recommandClassifyDictionary.Count >=0)
                {
                    this.Invoke(new CustomAction(() =>
                    {
                        // Emptying the panel first makes each event replace the previous cards
                        // instead of appending to them.
                        flowLayoutPanel.Controls.Clear();//clear items
                        this.Invalidate();
                    }));
                }
                foreach (string key in recommandClassifyDictionary.Keys)
                {
                    GuessResourceItem m_GuessResourceItem = new GuessResourceItem();
                    //
                    //decide the modelName which is to be displayed.
                    //
                    int catalogId = recommandClassifyDictionary[key].RecommandCatalog.ID;
                    string moduleName = recommandClassifyDictionary[key].RecommandModule.Name;
                    // A positive catalog id shows the catalog name and stores both ids. Otherwise
                    // the module name is shown and CatalogId keeps its default of -1.
                    if (catalogId > 0)
                    {
                        m_GuessResourceItem.ModelName = recommandClassifyDictionary[key].RecommandCatalog.Name;
                        m_GuessResourceItem.ModelId = recommandClassifyDictionary[key].RecommandModule.ID;
                        m_GuessResourceItem.CatalogId = recommandClassifyDictionary[key].RecommandCatalog.ID;
                    }
                    else
                    {
                        m_GuessResourceItem.ModelName = recommandClassifyDictionary[key].RecommandModule.Name;
                        m_GuessResourceItem.ModelId = recommandClassifyDictionary[key].RecommandModule.ID;
                    }

                    m_GuessResourceItem.ItemClick += new EventHandler<GuessResourceItemClickEventArgs>(guessResourceItem_ItemClick);
                    m_GuessResourceItem.LoadResource += new EventHandler<GuessResourceLoadEventArgs>(guessResourceItem_LoadResource);
                    bool isExistImage = false;
                    //
                    // set image for item.
                    //
                    foreach (string imageKey in gussResourceImageDictionary.Keys)
                    {
                        // The face tile is always chosen by module name, even when the catalog
                        // name is displayed. Because keys are '#name#', this test matches one name
                        // exactly unless the name itself contains '#'.
                        if (imageKey.Contains("#" + moduleName + "#"))
                        {
                            m_GuessResourceItem.Image = gussResourceImageDictionary[imageKey];
                            isExistImage = true;
                            break;
                        }
                    }
                    if (!isExistImage)
                    {
                        // This default covers both a module without a tile and a sprite sheet that
                        // failed to load.
                        m_GuessResourceItem.Image = SkinResourcesManager.GetImage("GuessResource_default");
                    }
                    List<GuessResourceSubitem> contentList = new List<GuessResourceSubitem>();
                    //
                    //set the file list for item.
                    //
                    Dictionary<int, RecommandFileInfo> fileDictionary = recommandClassifyDictionary[key].RecommandFile;
                    foreach (int key2 in fileDictionary.Keys)
                    {
                        GuessResourceSubitem subitem = new GuessResourceSubitem();
                        subitem.SubItemText = fileDictionary[key2].FileName;
                        subitem.Intro = fileDictionary[key2].FileBrief;
                        // The file dictionary key becomes SourceId, which GuessResourceItem
                        // collects for LoadResource. Every file gets a subitem here, though the
                        // card shows only the first five.
                        subitem.SourceId = key2;
                        contentList.Add(subitem);
                    }
                    // The list is assigned only once it is complete, because the ContentList
                    // setter places the rows at the moment it is assigned.
                    m_GuessResourceItem.ContentList = contentList;
                    //
                    //Add the item to flowLayoutPanel
                    //
                    this.Invoke(new CustomAction(() =>
                    {
                        flowLayoutPanel.Controls.Add(m_GuessResourceItem);
                    }));

                }
            }
            finally
            {
                // Pending window messages on the calling thread are processed before RelieveDraw
                // runs.
                Application.DoEvents();
                this.Invoke(new CustomAction(() =>
                {
                    Win32Function.RelieveDraw(this.Handle);
                }));
                // AddItemEnd is raised with null arguments, so its handlers must not read from e.
                // It fires even when building items threw.
                OnAddItemEnd(null);
            }
        }
        /// <summary>
        /// Raise the loadResource event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void guessResourceItem_LoadResource(object sender, GuessResourceLoadEventArgs e)
        {
            // Card events are forwarded unchanged, so subscribers see this view as the sender.
            OnLoadResource(e);
        }
        /// <summary>
        /// raise the itemClick event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void guessResourceItem_ItemClick(object sender, GuessResourceItemClickEventArgs e)
        {
            OnSelected(e);
        }

        #region Graphics Draw
        /// <summary>
        /// Draw lines at plTop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plTop_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Pen myPen = new System.Drawing.Pen(Color.Silver);
            myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // A dotted silver line runs along the header's bottom pixel row, from x=10 to 20 px
            // short of the right edge.
            e.Graphics.DrawLine(myPen, new Point(10, plTop.Height - 1), new Point(plTop.Width - 20, plTop.Height - 1));
        }
        #endregion
    }
}
