/*
 * Defines grid layouts, grouped or tiled, and item content modes, where ImageAndText 3 combines
 * the Text 1 and Image 2 bits.
 */
using System.Windows.Forms;
using System.Drawing;


using GARSAVO.LM.Common.SysResources.Skins;

namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZExGridView
{ 
    public enum JGridViewDisplayStyle
    {
        Group=1,
        Tile=2
    }
    public enum JGridViewItemDisplayStyle
    {
        Text=1,
        Image=2,
        ImageAndText=3
    }
}
