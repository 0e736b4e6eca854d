/*
 * Names the ways a custom list item is displayed; ImageAndText is 3, which keeps the 0x01 bit of
 * Text and adds 0x02.
 */
using System.Windows.Forms;

using GARSAVO.LM.Common.SysResources;
using GARSAVO.LM.Common.SysResources.Skins;
namespace GARSAVO.LM.Controls.CustomControls.ZCustomListView
{
    public enum JCustomListItemDisplayStyle
    {
        Text = 0x01,
        ImageAndText = 0x0003,
        /// <summary>
        /// 只有文字
        /// </summary>
        VERTICAL = Text,
        /// <summary>
        /// 图片和文字,与 ImageAndText 绘制相同
        /// </summary>
        HORIZONTAL = ImageAndText
    }
}
