/*
 * Lists the two grid layout modes, Group and Tile, numbered 1 and 2.
 */
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView
{
    public enum JGridViewDisplayStyle
    {
        Group = 1,
        Tile = 2
    }
}
