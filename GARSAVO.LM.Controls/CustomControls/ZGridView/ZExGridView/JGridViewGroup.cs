namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZExGridView
{
    /// <summary>
    /// JGridViewItem 所属的组
    /// </summary>
    public class JGridViewGroup
    {
    }
}
