/*
 * Loads skin images and icons by name from a file-based resource set and notifies listeners when
 * the skin is switched. A single static ResourceManager is built in the static constructor from
 * the default base name and the Skins folder under the startup path. Setting SkinBaseName replaces
 * that manager and then raises SkinChanged, so every later lookup reads from the new skin. All
 * getters, fixed-name properties and the model tile builder go through that shared manager.
 */
using System;
using System.Drawing;
using System.Resources;//皮肤资源类
using System.IO;
using System.Collections.Generic;
using GARSAVO.LM.Common.SysResources.Skins.EventArgs_;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.Common.SysResources.Skins
{
    /// <summary>
    /// 皮肤资源管理类
    /// </summary>
    public static class SkinResourcesManager
    {
        //资源
        /// <summary>
        /// 资源管理
        /// </summary>
        private static ResourceManager resourceManager;
        /// <summary>
        /// baseName
        /// </summary>
        private static string skinBaseName;
        /// <summary>
        /// skin 目录
        /// </summary>
        private static string skinDirectory;
        /// <summary>
        /// 皮肤发生改变事件
        /// </summary>
        public static event EventHandler<SkinEventArgs> SkinChanged;
        /// <summary>
        /// 当皮肤改变 调用事件
        /// </summary>
        private static void SkinChangeEventHandler(SkinEventArgs e)
        {
            // With no subscribers the event delegate is null, so invoking it unguarded would
            // throw; the sender is always null because the class is static.
            if (SkinChanged!=null)
            {
                SkinChanged(null, e);
            }
        }
        /// <summary>
        /// skinBaseName属性
        /// </summary>
        public static string SkinBaseName
        {
            get { return skinBaseName; }
            set 
            {
                // Assigning the current name again returns here without rebuilding the manager or
                // raising SkinChanged.
                if (skinBaseName==value)
                {
                    return;
                }
                skinBaseName = value;
                // The new manager reuses the directory fixed in the static constructor, so only
                // the base name can change between skins.
                resourceManager = ResourceManager.CreateFileBasedResourceManager(skinBaseName, skinDirectory, null);
                // Raised only after the manager is replaced, so handlers that reload images
                // already get the new skin.
                SkinChangeEventHandler(new SkinEventArgs());
            }
        }
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static SkinResourcesManager()
        {
            //设置资源base名称
            skinBaseName = "GARRANIX_LMAppSkins.DefaultSkinResources";
            //皮肤文件所在目录
            skinDirectory = Path.Combine(LMSysEnvironment.StartupPath, @"Skins\");
            //实例化资源管理器
            resourceManager = ResourceManager.CreateFileBasedResourceManager(skinBaseName, skinDirectory, null);

        }

        /// <summary>
        /// 获取图片资源
        /// </summary>
        public static Image GetImage(string imageName)
        {
            //The type initializer for 'GARSAVO.LM.Common.SysResources.Skins.SkinResourcesManager' 
            //threw an exception. ---> System.Runtime.InteropServices.COMException 
            //当设计时报错  加此判断
            if (!LMSysEnvironment.DesignMode)
            {
                // A resource that is not an image comes back as null through the as cast.
                return resourceManager.GetObject(imageName) as Bitmap;//从资源文件中加载图片资源
            }
            else
            {
                // In design mode no lookup is made, so designers get null instead of an image.
                return null;
            }
        }
        /// <summary>
        /// 获取图标资源
        /// </summary>
        public static Icon GetIcon(string iconName)
        {
            // Unlike GetImage, this lookup has no design-mode check.
            return resourceManager.GetObject(iconName) as Icon;
        }
        //CustomStatusBar用皮肤图片
        public static Image DownloadYes
        {
            get
            {
                // These fixed-name properties query the manager on each access, so their result
                // follows the skin that is active at that moment.
                return resourceManager.GetObject("CustomStatusBar_Download_yes") as Bitmap;
            }
        }
        public static Image DownloadNo
        {
            get
            {
                return resourceManager.GetObject("CustomStatusBar_Download_no") as Bitmap;
            }
        }
        public static Image CopyYes
        {
            get
            {
                return resourceManager.GetObject("CustomStatusBar_copy_yes") as Bitmap;
            }
        }
        public static Image CopyNo
        {
            get
            {
                return resourceManager.GetObject("CustomStatusBar_copy_no") as Bitmap;
            }
        }
        public static Image InternetYes
        {
            get
            {
                return resourceManager.GetObject("CustomStatusBar_internet_yes") as Bitmap;
            }
        }
        public static Image InternetNo
        {
            get
            {
                return resourceManager.GetObject("CustomStatusBar_internet_no") as Bitmap;
            }
        }
        public static Image UsbYes
        {
            get
            {
                return resourceManager.GetObject("CustomStatusBar_Usb_yes") as Bitmap;
            }
        }
        public static Image UsbNo
        {
            get
            {
                return resourceManager.GetObject("CustomStatusBar_Usb_no") as Bitmap;
            }
        }

        /// <summary>
        /// Like the properties above, a missing or non-image resource yields null.
        /// </summary>
        public static Image ImgResourceState()
        {
            return resourceManager.GetObject("State") as Bitmap;
        }

        public static Image ImgResourceLevel()
        {
            return resourceManager.GetObject("Level") as Bitmap;
        }
        public static Image ImgRectangleButton()
        {
            return resourceManager.GetObject("RectButton") as Bitmap;
        }
        //主界面图片
        public static Image ImgMainFormInterface()
        {
            return resourceManager.GetObject("MainForm") as Bitmap;
        }
        public static Image ImgModels()
        {
            return resourceManager.GetObject("Models") as Bitmap;
        }
        /// <summary>
        /// 获取所有机型的图片
        /// </summary>
        public static Dictionary<string, Image> DicModuleImages()
        {
            // Each model name maps to its own 130x80 bitmap cut from one combined sheet.
            Dictionary<string, Image> retdic =  new Dictionary<string, Image>();

            // Any exception, such as a null sheet from design mode or a duplicate key, is
            // swallowed, and the entries built so far are still returned.
            try
            {
                // The order of this array fixes each model's tile position on the sheet.
                string[] models = new string[] { "E50", "H2", "H3(2.0)", "T2000(2.0)", "S1", "BOOK2", "E9000", "H1", "9388", "BOOK3", "9588", "9688", "H6", "H7", "H3,H3(1.0)", "T2000" };
                // Going through GetImage makes this null in design mode, and the try block then
                // catches the failing draw.
                Image modelsImage = GetImage("Models_modelAll");
                int x = 0, y = 0;
                // Index runs from 1 so that index % 7 marks the end of each row of seven tiles.
                for (int index = 1, length = models.Length; index <= length; index++)
                {
                    // A comma-separated entry names several models that share one tile; for
                    // example "H3,H3(1.0)" gives two keys, each with its own copy of the same
                    // tile.
                    string[] tmps = models[index - 1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < tmps.Length; j++)
                    {
                        Image img = new Bitmap(130, 80);
                        Graphics gp = Graphics.FromImage(img);
                        // Copies the 130x80 region at (x, y) on the sheet to the origin of the new
                        // bitmap.
                        gp.DrawImage(modelsImage, 0, 0, new Rectangle(x, y, 130, 80), GraphicsUnit.Pixel);
                        retdic.Add(tmps[j], img);
                    }

                    // The column advances once per array entry, not once per split name, so shared
                    // names do not move later tiles.
                    x = x + 130;
                    // After every seventh entry the next row starts; for example entry 8, "H1", is
                    // read from x=0, y=80, and entry 15 from x=0, y=160.
                    if (index % 7 == 0)
                    {
                        y = y + 80;
                        x = 0;
                    }
                }
            }
            catch { }

            return retdic;
        }
    }
}
