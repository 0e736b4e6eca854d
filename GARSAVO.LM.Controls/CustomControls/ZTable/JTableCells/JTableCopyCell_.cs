namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    /// <summary>
    /// 已下载列表的复制单元格：按 _State 画复制按钮或已拷贝标记，同操作单元格
    /// </summary>
    public class JTableCopyCell_ : JTableOperationCell_
    {
    }
}
