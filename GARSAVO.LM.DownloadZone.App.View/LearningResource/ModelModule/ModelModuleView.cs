/*
 * Builds the left-hand module list, where each module in LocalCache.ModuleDictionary becomes an
 * item with a name, an order and an icon. The constructor must run GetImageFromXML before
 * DicModuleImages. The first method fills imageNameList and dicModuleImage from
 * Config\ModuleImage.xml. The second cuts one 43x45 icon per distinct image name from the
 * LeftListModule_ItemFace sprite sheet, in the order the names first appeared. AddModules then
 * resolves each icon from module name to image name to bitmap, falls back to the default face, and
 * selects the item matching LocalCache.CurrentModuleID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using GARSAVO.LM.Controls.CustomControls.ZCustomListView;
using GARSAVO.LM.Common.SysResources.Skins;
using System.Collections.Generic;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.SysEnvironments.LMSys;


namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ModelModule
{
    public class ModelModuleView : UserControl
    {
        private System.ComponentModel.IContainer components;
        public JCustomListControl jCustomListControl;
        /// <summary>
        /// Image name to cropped bitmap; built once in the constructor.
        /// </summary>
        private Dictionary<string, Image> moduleImages;
        //条目图片
        private string xmlDocumentFilename = LMSysEnvironment.StartupPath + "\\Config\\ModuleImage.xml";//条目对应图片信息存储XML文件
        /// <summary>
        /// Module name to image name; the first mapping read for a name wins.
        /// </summary>
        private Dictionary<string, string> dicModuleImage = new Dictionary<string, string>();//用于存放模块名称和模块图片名称的键值对

        /// <summary>
        /// Distinct image names in document order; a name's position picks its sprite cell.
        /// </summary>
        private List<string> imageNameList = new List<string>();
        private Image defaultImage = SkinResourcesManager.GetImage("LeftListModule_ItemDefaultFace");//模块默认图片
        public ModelModuleView()
        {
            InitializeComponent();
            LoadSkins();
            GetImageFromXML();
            moduleImages = DicModuleImages();//字典从配置文件中读取图标

        }

        #region 组件设计器生成的代码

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.jCustomListControl = new JCustomListControl();
            this.SuspendLayout();
            // 
            // jCustomListControl
            // 
            this.jCustomListControl.AutoScroll = true;
            this.jCustomListControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.jCustomListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jCustomListControl.JCustomListItemDisplayStyle = JCustomListItemDisplayStyle.VERTICAL;
            this.jCustomListControl.Location = new System.Drawing.Point(0, 0);
            this.jCustomListControl.Margin = new System.Windows.Forms.Padding(0);
            this.jCustomListControl.Name = "jCustomListControl";
            this.jCustomListControl.SelectedListItem = null;
            this.jCustomListControl.Size = new System.Drawing.Size(230, 500);
            this.jCustomListControl.TabIndex = 0;
            // 
            // ModelModuleView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Silver;
            this.DoubleBuffered = true;
            this.Controls.Add(this.jCustomListControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ModelModuleView";
            this.Size = new System.Drawing.Size(230, 500);
            this.ResumeLayout(false);

        }

        #endregion

        private void LoadSkins()
        {
            this.jCustomListControl.BackgroundImage = SkinResourcesManager.GetImage("LeftListModule_bg");
            // Replaces the VERTICAL style set in InitializeComponent with HORIZONTAL.
            this.jCustomListControl.JCustomListItemDisplayStyle = JCustomListItemDisplayStyle.HORIZONTAL;
        }
        public void AddModules()
        {
            this.SuspendLayout();
            // The rebuild starts empty: earlier items are removed from both the item list and the
            // child controls.
            if (this.jCustomListControl.JListItems.Count > 0)
            {
                this.jCustomListControl.JListItems.Clear();
                this.jCustomListControl.Controls.Clear();
            }
            List<JCustomListItem> modulesList = new List<JCustomListItem>();
            foreach (int key in GARSAVO.LM.LocalDataProviders.Caches.LocalCache.ModuleDictionary.Keys)
            {
                JCustomListItem moduleItem = new JCustomListItem();
                moduleItem.BackColor = Color.Silver;
                moduleItem.ID = key;
                moduleItem.Text = GARSAVO.LM.LocalDataProviders.Caches.LocalCache.ModuleDictionary[key].Name;
                moduleItem.Order = GARSAVO.LM.LocalDataProviders.Caches.LocalCache.ModuleDictionary[key].SN;
                // Lookup order: a mapped image name with a bitmap uses that bitmap, a mapped name
                // without one uses the default, an unmapped module uses a bitmap keyed by its own
                // name if one exists, and anything else uses the default.
                if (dicModuleImage.ContainsKey(moduleItem.Text))//如果找到了字典中的模块名称
                {
                    string imageKey = dicModuleImage[moduleItem.Text];//找到图片的序号
                    if (moduleImages.ContainsKey(imageKey))//判断是否含有此序号
                    {
                        moduleItem.IconImage = moduleImages[imageKey];//根据图片序号获得图片
                    }
                    else
                    {
                        moduleItem.IconImage = defaultImage;
                    }

                }
                else if (moduleImages.ContainsKey(moduleItem.Text))//如果没有找到字典中的模块名称，但有图片名称匹配该模块名称
                {
                    moduleItem.IconImage = moduleImages[moduleItem.Text];
                }
                else//都没有找到则使用默认图标
                {
                    moduleItem.IconImage = defaultImage;
                }



                moduleItem.JCustomListControl = jCustomListControl;

                moduleItem.InitializeBackgroundImages(SkinResourcesManager.GetImage("LeftListModule_Item_bg"));

                // Marks the module that is current in the cache as the selected item.
                if (LocalCache.CurrentModuleID == moduleItem.ID)
                {
                    this.jCustomListControl.SelectedListItem = moduleItem;

                }
                modulesList.Add(moduleItem);
                // Sorts with JCustomListItem's own comparison after every add; the items are
                // handed over in one AddRange.
                modulesList.Sort();

            }
            this.jCustomListControl.JListItems.AddRange(modulesList.ToArray());
            this.ResumeLayout(true);
        }
        #region 根据XML配置文件获取图片名称

        /// <summary>
        /// 获取XML中的所有创建全局图片
        /// </summary>
        private void GetImageFromXML()
        {
            // Any failure, such as a missing file or bad XML, is swallowed; mappings read before
            // the failure stay, and unmapped modules get the default icon.
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched.
                doc.XmlResolver = null;
                doc.Load(xmlDocumentFilename);
                imageNameList.Clear();

                foreach (XmlNode xmlNode in doc.DocumentElement.ChildNodes)//遍历每一个节点
                {
                    if (xmlNode.NodeType == XmlNodeType.Element)
                    {
                        XmlElement element = xmlNode as XmlElement;
                        if (element != null)
                        {
                            string moduleName = element.GetAttribute("name");

                            // One element may name several modules joined by '#'; name="A#B"
                            // image="x" maps A to x and B to x.
                            string[] names = moduleName.Split('#');//遍历出一个节点内的所有模块名

                            string imageName = element.GetAttribute("image");//获取一组匹配的图片名字

                            if (!imageNameList.Contains(imageName))
                            {
                                imageNameList.Add(imageName);//存储所有不相同的图片名字(为创建多个全局图片对象做准备）
                            }

                            for (int i = 0; i < names.Length; i++)
                            {
                                if (!dicModuleImage.ContainsKey(names[i]))
                                {
                                    dicModuleImage.Add(names[i], imageName);

                                }
                            }


                        }
                    }
                }
            }

            catch
            {
            }
        }
        private Dictionary<string, Image> DicModuleImages()
        {
            Dictionary<string, Image> moduleImages = new Dictionary<string, Image>();
            // Any exception stops the cutting, and the bitmaps made so far are returned.
            try
            {
                Image image = SkinResourcesManager.GetImage("LeftListModule_ItemFace");
                int locationX = 0;
                int locationY = 0;
                // Cells advance 43 px across and wrap after every 8th: name 8 is cut at (301,0),
                // and name 9 at (0,45).
                for (int index = 1; index <= imageNameList.Count; index++)
                {
                    Bitmap bitmap = new Bitmap(43, 45);
                    Graphics g = Graphics.FromImage(bitmap);
                    // Copies the source rectangle of the sheet to (0,0) of the new bitmap.
                    g.DrawImage(image, 0, 0, new Rectangle(locationX, locationY, 43, 45), GraphicsUnit.Pixel);
                    locationX += 43;
                    if (index % 8 == 0)
                    {
                        locationY += 45;
                        locationX = 0;
                    }
                    moduleImages.Add(imageNameList[index - 1], bitmap);

                }

            }
            catch { }
            return moduleImages;
        }


        #endregion 

    }
}
