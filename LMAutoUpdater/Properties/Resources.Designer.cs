namespace LMAutoUpdater.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 强类型资源类：Resources.resx 中的图片
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan = new ResourceManager("LMAutoUpdater.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap downloading
        {
            get { return (Bitmap)resourceMan.GetObject("downloading"); }
        }

        internal static Bitmap logo
        {
            get { return (Bitmap)resourceMan.GetObject("logo"); }
        }

        internal static Bitmap bg
        {
            get { return (Bitmap)resourceMan.GetObject("bg"); }
        }

        internal static Bitmap btn_Default
        {
            get { return (Bitmap)resourceMan.GetObject("btn_Default"); }
        }

        internal static Bitmap btn_Active
        {
            get { return (Bitmap)resourceMan.GetObject("btn_Active"); }
        }
    }
}
