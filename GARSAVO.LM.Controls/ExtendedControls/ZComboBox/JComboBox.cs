namespace GARSAVO.LM.Controls.ExtendedControls.ZComboBox
{
    /// <summary>
    /// 下拉框
    /// </summary>
    public class JComboBox : System.Windows.Forms.ComboBox
    {
    }
}
