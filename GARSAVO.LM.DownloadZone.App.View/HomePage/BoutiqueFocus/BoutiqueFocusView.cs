/*
 * Shows a rotating banner on the home page: a large picture with a row of navigation items below
 * it, one per entry listed for the current model in Config\RecommendModel.xml. AddBoutiqueItem
 * builds the item list, hands it to the navigation bar and selects the first entry. It then starts
 * a 5-second timer that cycles the selection. Every selection change goes through
 * SelectedFocusItem and ActivateItem, which move the Selected flag and swap the banner picture.
 * Hovering an item or the picture pauses the cycle, and clicking the picture raises Selected with
 * the shown item's module ID.
 */
namespace GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    using GARSAVO.LM.Common.SysResources.Skins;
    using GARSAVO.LM.SysEnvironments.LMSys;
    using GARSAVO.LM.Utilities;

    /// <summary>
    /// 精品聚焦容器类
    /// </summary>
    public partial class BoutiqueFocusView : UserControl
    {        
	    #region 字段与属性

        /// <summary>
        /// 当前选中的精品聚焦项
        /// </summary>
        private BoutiqueFocusItem selectedFocusItem = null;

        /// <summary>
        /// 当前选中的精品聚焦项
        /// </summary>
        public BoutiqueFocusItem SelectedFocusItem
        {
            get
            {
                return selectedFocusItem;
            }
            set
            {
                // Reassigning the item already shown does nothing, so a tick or hover that lands
                // on the current item causes no redraw.
                if (selectedFocusItem != value)
                {
                    //激活选中项
                    ActivateItem(value);
                }
            }
        }

        /// <summary>
        /// 精品聚焦项所属字典集合
        /// </summary>
        private List<BoutiqueFocusItem> boutiqueFocusOwningGroup = new List<BoutiqueFocusItem>();

        /// <summary>
        /// 切换定时器
        /// </summary>
        private Timer swapTimer = new Timer();

        /// <summary>
        /// 选中项索引
        /// </summary>
        private int selectedFocusItemIndex = -1;

        /// <summary>
        /// 指向本地机型配置XML路径
        /// </summary>
        private static string localXmlPath = LMSysEnvironment.StartupPath + "\\Config\\RecommendModel.xml";

        #endregion

        #region 方法

        /// <summary>
        /// 初始化容器
        /// </summary>
        public BoutiqueFocusView()
        {
            // In design mode the constructor does nothing at all, not even InitializeComponent, so
            // the designer never reads the XML or the skin images.
            if (!LMSysEnvironment.DesignMode)
            {
                // This must come first, because AddBoutiqueItem and LoadSkins use the picture box
                // and navigation bar that it creates.
                InitializeComponent();

                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);                

                // AddBoutiqueItem starts the timer itself, but Tick only fires from the message
                // loop, so attaching the handler just afterwards still catches the first tick.
                AddBoutiqueItem();
                swapTimer.Interval = 5000;
                swapTimer.Tick+=new EventHandler(swapTimer_Tick);

                LoadSkins();
            }
        }

        /// <summary>
        /// 皮肤加载 
        /// </summary>
        private void LoadSkins()
        {
            // Width here is the designer's 960, so the background is built for a width of 959.
            this.BackgroundImage = ImageManager.GetImageFromMap(SkinResourcesManager.GetImage("BoutiqueFocus_bg"), this.Width - 1);
            //精选推荐导航条                        
            boutiqueFocusNavigation.BackgroundImage=SkinResourcesManager.GetImage("BoutiqueFocus_Navigation_bg");
        }

        /// <summary>
        /// 指向本地机型配置临时XML路径
        /// </summary>
        private static string tempXmlPath = LMSysEnvironment.StartupPath + "\\Config\\RecommendModelTemp.xml";

        /// <summary>
        /// 精品聚焦项清理
        /// </summary>
        private void BoutiqueClear()
        {
            // The navigation bar is not cleared here, and selectedFocusItem keeps its old value.
            // Once the list is emptied, the Contains check in ActivateItem skips that old item.
            boutiqueFocusOwningGroup.Clear();
            selectedFocusItemIndex = -1;
            // The picture is shown again, in case an earlier failed load hid it through ErrorDeal.
            pctBoutiqueFocusFace.Visible = true;
        }

        /// <summary>
        /// 切换定时器，时间到切换tab
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void swapTimer_Tick(object sender, EventArgs e)
        {
            if (boutiqueFocusOwningGroup.Count == 0)
            {
                swapTimer.Stop();
                return;
            }

            // This wraps at the end and otherwise steps forward. With 3 items, index 2 becomes 0
            // and index 0 becomes 1. After a load the index is still -1 while item 0 is shown, so
            // the first tick picks index 0 again and the setter does nothing. With 3 items the
            // picture first changes at the second tick.
            if (selectedFocusItemIndex == boutiqueFocusOwningGroup.Count - 1)
            {
                selectedFocusItemIndex = 0;
            }
            else if (selectedFocusItemIndex < boutiqueFocusOwningGroup.Count - 1)
            {
                selectedFocusItemIndex++;
            }
           
            SelectedFocusItem = boutiqueFocusOwningGroup[selectedFocusItemIndex];
        }	
	
        /// <summary>
        /// 初始化精品聚焦项
        /// </summary>
        public void AddBoutiqueItem()
        {
            BoutiqueClear();

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Any failure from here to the end of the try block is caught, including a missing
                // file, bad XML, a missing element or an empty list. It then retries once with
                // model ID "0".
                xmlDoc.Load(localXmlPath);
                XmlNodeList modelList = xmlDoc.DocumentElement.SelectNodes("model");

                XmlElement modelElement = null;
                for (int i = 0; i < modelList.Count; i++)
                {
                    modelElement = (XmlElement)modelList[i];
                    // The loop stops at the first model whose ID matches. If none matches,
                    // modelElement is left at the last model in the list. If there are no models,
                    // it stays null and the next line throws into the fallback.
                    if (modelElement.GetAttribute("ID") == LMSysEnvironment.CurrentModelID.ToString())
                    {
                        break;
                    }
                }

                // The element name "moudle" must match the XML exactly. Each such element becomes
                // one item, in document order.
                XmlNodeList moduleList = modelElement.SelectNodes("moudle");
                for (int i = 0; i < moduleList.Count; i++)
                {
                    XmlNode module = moduleList[i];

                    //取出作品节点元素
                    XmlElement moduleElement = module as XmlElement;

                    BoutiqueFocusItem boutiqueFocusItem = new BoutiqueFocusItem();
                    boutiqueFocusItem.Text = moduleElement.GetAttribute("name");
                    boutiqueFocusItem.ModuleID = moduleElement.GetAttribute("moduleID");

                    // The file is StartupPath\Images\BoutiqueFocus\<image>.jpg. If any picture is
                    // missing, the whole load is abandoned for the fallback. A 32-bit copy: Mono draws
                    // nothing of a 24-bit picture drawn at its own size.
                    boutiqueFocusItem.PublicityImage = new Bitmap(Image.FromFile(System.IO.Path.Combine(LMSysEnvironment.StartupPath, "Images", "BoutiqueFocus", moduleElement.GetAttribute("image") + ".jpg")));
                    
                    // All items share the same two navigation images from the skin. Each item
                    // starts in the unselected look until ActivateItem marks one.
                    boutiqueFocusItem.SelectedImage = SkinResourcesManager.GetImage("BoutiqueFocus_Navigation_yes");
                    boutiqueFocusItem.NormalImage = SkinResourcesManager.GetImage("BoutiqueFocus_Navigation_no");
                    boutiqueFocusItem.BackgroundImage = boutiqueFocusItem.NormalImage;

                    boutiqueFocusItem.ItemMouseEnter += new EventHandler<EventArgs>(boutiqueFocusItem_ItemMouseEnter);
                    boutiqueFocusItem.ItemMouseLeave += new EventHandler<EventArgs>(boutiqueFocusItem_ItemMouseLeave);
                    // Index records the item's position in the list, so a hover can resynchronise
                    // selectedFocusItemIndex with the timer cycle.
                    boutiqueFocusItem.Index = i;
                    boutiqueFocusOwningGroup.Add(boutiqueFocusItem);
                }

                boutiqueFocusNavigation.AddItems(boutiqueFocusOwningGroup);
                // If the model has no module elements, this throws ArgumentOutOfRangeException and
                // sends the load to the catch block.
                SelectedFocusItem = boutiqueFocusOwningGroup[0];

                swapTimer.Start();
                Visible = true;
            }
            catch(Exception)
            {
                // This fallback rebuilds everything from scratch, because BoutiqueClear discards
                // any items added before the failure.
                AddBoutiqueItem("0");
            }
        }
                
        /// <summary>
        /// 初始化精品聚焦项(数据异常)
        /// </summary>
        /// <param name="defaultID">默认机型ID</param>
        private void AddBoutiqueItem(string defaultID)
        {
            // This is the same build as the public overload, except that the model is matched
            // against defaultID. A failure here ends in ErrorDeal instead of another retry.
            BoutiqueClear();

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(localXmlPath);
                XmlNodeList modelList = xmlDoc.DocumentElement.SelectNodes("model");

                XmlElement modelElement = null;
                for (int i = 0; i < modelList.Count; i++)
                {
                    modelElement = (XmlElement)modelList[i];
                    if (modelElement.GetAttribute("ID") == defaultID)
                    {
                        break;
                    }
                }

                XmlNodeList moduleList = modelElement.SelectNodes("moudle");
                for (int i = 0; i < moduleList.Count; i++)
                {
                    XmlNode module = moduleList[i];

                    //取出作品节点元素
                    XmlElement moduleElement = module as XmlElement;

                    BoutiqueFocusItem boutiqueFocusItem = new BoutiqueFocusItem();
                    boutiqueFocusItem.Text = moduleElement.GetAttribute("name");
                    boutiqueFocusItem.ModuleID = moduleElement.GetAttribute("moduleID");

                    boutiqueFocusItem.PublicityImage = new Bitmap(Image.FromFile(System.IO.Path.Combine(LMSysEnvironment.StartupPath, "Images", "BoutiqueFocus", moduleElement.GetAttribute("image") + ".jpg")));
                    
                    boutiqueFocusItem.SelectedImage = SkinResourcesManager.GetImage("BoutiqueFocus_Navigation_yes");
                    boutiqueFocusItem.NormalImage = SkinResourcesManager.GetImage("BoutiqueFocus_Navigation_no");
                    boutiqueFocusItem.BackgroundImage = boutiqueFocusItem.NormalImage;

                    boutiqueFocusItem.ItemMouseEnter += new EventHandler<EventArgs>(boutiqueFocusItem_ItemMouseEnter);
                    boutiqueFocusItem.ItemMouseLeave += new EventHandler<EventArgs>(boutiqueFocusItem_ItemMouseLeave);
                    boutiqueFocusItem.Index = i;
                    boutiqueFocusOwningGroup.Add(boutiqueFocusItem);
                }

                boutiqueFocusNavigation.AddItems(boutiqueFocusOwningGroup);
                SelectedFocusItem = boutiqueFocusOwningGroup[0];
                
                swapTimer.Start();
                Visible = true;
            }
            catch (Exception)
            {
                // This is the last resort: there is no further retry, and the timer is not
                // started.
                ErrorDeal();
            }
        }

        /// <summary>
        /// 数据异常处理
        /// </summary>
        public void ErrorDeal()
        {
            // The picture box is above the error label in z-order, since it was added to Controls
            // earlier. Hiding it uncovers the "数据加载错误！" label beneath.
            pctBoutiqueFocusFace.Visible = false;
        }
        	
        /// <summary>
        /// 精品聚焦项的鼠标Enter事件
        /// </summary>
        /// <param name="sender">精品聚焦项</param>
        /// <param name="e">按钮参数</param>
        void boutiqueFocusItem_ItemMouseEnter(object sender, EventArgs e)
        {
            // The timer is stopped first, so no tick can switch away from the hovered item while
            // it is being selected.
            swapTimer.Stop();

            BoutiqueFocusItem boutiqueFocusItem = sender as BoutiqueFocusItem;
            if (boutiqueFocusItem == null)
            {
                return;
            }

            SelectedFocusItem = boutiqueFocusItem;
            // The index is synced after selecting, so when the mouse leaves, the cycle continues
            // from the hovered item rather than the old position.
            selectedFocusItemIndex = boutiqueFocusItem.Index;
        }

        /// <summary>
        /// 精品聚焦项的鼠标Leave事件
        /// </summary>
        /// <param name="sender">精品聚焦项</param>
        /// <param name="e">按钮参数</param>
        void boutiqueFocusItem_ItemMouseLeave(object sender, EventArgs e)
        {
            // A stopped timer restarts its full 5-second interval, so the next switch comes 5
            // seconds after the mouse leaves.
            swapTimer.Start();
        }

        /// <summary>
        /// 精品聚焦项Click事件
        /// </summary>
        /// <param name="sender">精品聚焦项</param>
        /// <param name="e">控件参数</param>
        void boutiqueFocusItem_ItemClick(object sender, BoutiqueFocusEventArgs e)
        {
            OnSelected(e);
        }

        /// <summary>
        /// 宣传图片Enter事件
        /// </summary>
        /// <param name="sender">宣传图片</param>
        /// <param name="e">事件参数</param>
        private void pctRecommend_MouseEnter(object sender, EventArgs e)
        {
            // Hovering the banner picture pauses the cycle, so the picture under the mouse cannot
            // change before a click.
            swapTimer.Stop();
        }

        /// <summary>
        /// 宣传图片Leave事件
        /// </summary>
        /// <param name="sender">宣传图片</param>
        /// <param name="e">事件参数</param>
        private void pctRecommend_MouseLeave(object sender, EventArgs e)
        {
            swapTimer.Start();
        }

        /// <summary>
        /// 进入二级界面 选中的图片
        /// </summary>
        /// <param name="sender">宣传图</param>
        /// <param name="e">宣传控件参数</param>
        private void pctRecommend_Click(object sender, EventArgs e)
        {

            // A module ID of "-1" marks an entry that opens nothing, so its click raises no event.
            if (selectedFocusItem.ModuleID != "-1")
            {
                OnSelected(new BoutiqueFocusEventArgs(selectedFocusItem.ModuleID));
            }
        }

        /// <summary>
        /// 激活精品聚焦项
        /// </summary>
        /// <param name="boutiqueFocusItem">精品聚焦项</param>
        private void ActivateItem(BoutiqueFocusItem boutiqueFocusItem)
        {
            if (boutiqueFocusItem == null)
            {
                return;
            }

            // The previous item is unmarked only if it is still in the current list. After a
            // reload, only the new items take part.
            if (boutiqueFocusOwningGroup.Contains(selectedFocusItem))
            {
                int selectedItemIndex = boutiqueFocusOwningGroup.IndexOf(selectedFocusItem);
                boutiqueFocusOwningGroup[selectedItemIndex].Selected = false;
            }

            selectedFocusItem = boutiqueFocusItem;
            selectedFocusItem.Selected = true;

            // The picture box uses Stretch background layout, so each publicity image is scaled to
            // the 940×250 box.
            pctBoutiqueFocusFace.BackgroundImage = selectedFocusItem.PublicityImage;
        }

        #endregion

        #region 定义精品聚焦Click事件
            
        /// <summary>
        /// 精品聚焦Click事件
        /// </summary>
        public event EventHandler<BoutiqueFocusEventArgs> Selected;

        /// <summary>
        /// 精品聚焦Click事件事件
        /// </summary>
        /// <param name="e"></param>
        protected void OnSelected(BoutiqueFocusEventArgs e)
        {
            // Subscribers are called synchronously with this view as sender. With no subscribers,
            // the click is dropped.
            if (Selected != null)
            {
                Selected(this, e);
            }
        }
        #endregion
    }
}
