using System;

namespace GARSAVO.LM.Controls.CustomControls.ZCustomTabControl.EventArguments
{
    /// <summary>
    /// 选项卡事件参数：被选中的选项卡
    /// </summary>
    public class JCustomTabControlEventArgs : EventArgs
    {
        private JCustomTabItem jCustomTabItem = null;
        public JCustomTabItem JCustomTabItem
        {
            get { return jCustomTabItem; }
        }

        public JCustomTabControlEventArgs(JCustomTabItem jCustomTabItem)
        {
            this.jCustomTabItem = jCustomTabItem;
        }
    }
}
