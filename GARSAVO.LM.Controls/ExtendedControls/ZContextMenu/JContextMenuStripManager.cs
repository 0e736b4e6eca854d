/*
 * Builds a ready-made context menu with one item, system rendering and a skin background image.
 */
using System.Collections.Generic;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Controls.ExtendedControls.ZContextMenu;

namespace GARSAVO.LM.Controls.ExtendedControls.ZContextMenu
{
    public class JContextMenuStripManager
    {
        /// <summary>
        /// 打开文件夹
        /// </summary>
        /// <returns></returns>
        public static JContextMenuStrip OpenFilderContextMenuStrip()
        {
            JContextMenuStrip menu = new JContextMenuStrip();
            List<string> items = new List<string>();
            items.Add("打开文件夹");

            // Each label becomes both the item's Name and its Text, so callers can find the item
            // in menu.Items by its displayed text.
            for (int i = 0; i < items.Count; i++)
            {
                System.Windows.Forms.ToolStripMenuItem temp = new System.Windows.Forms.ToolStripMenuItem();
                temp.Name = items[i];
                temp.Text = items[i];
                menu.Items.Add(temp);
            }
            menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // The background image is fetched again from the skin resources, by the "float_menu"
            // key, each time a menu is built.
            menu.BackgroundImage = SkinResourcesManager.GetImage("float_menu");
            return menu;
        }
    }
}
