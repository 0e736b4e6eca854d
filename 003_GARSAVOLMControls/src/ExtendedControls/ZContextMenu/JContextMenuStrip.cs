namespace GARSAVO.LM.Controls.ExtendedControls.ZContextMenu
{
    /// <summary>
    /// 右键菜单
    /// </summary>
    public class JContextMenuStrip : System.Windows.Forms.ContextMenuStrip
    {
    }
}
