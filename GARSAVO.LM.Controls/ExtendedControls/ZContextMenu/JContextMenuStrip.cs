using System.Windows.Forms;

namespace GARSAVO.LM.Controls.ExtendedControls.ZContextMenu
{
    /// <summary>
    /// 右键菜单，背景为其皮肤图片（BackgroundImage，按菜单大小绘制）
    /// </summary>
    public class JContextMenuStrip : System.Windows.Forms.ContextMenuStrip
    {
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The image is drawn here, since Mono's ToolStrip paints a background image black.
            if (BackgroundImage == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            e.Graphics.DrawImage(BackgroundImage, ClientRectangle);
        }
    }
}
