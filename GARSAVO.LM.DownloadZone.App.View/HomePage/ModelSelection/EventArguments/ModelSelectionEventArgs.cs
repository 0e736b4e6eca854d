using System;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage.ModelSelection.EventArguments
{
    /// <summary>
    /// Carries only whether any filter option is selected. The value is fixed at construction.
    /// </summary>
    public class ModelSelectionEventArgs:EventArgs
    {
        /// <summary>
        /// 表明是否有筛选选项被选择。
        /// </summary>
        private bool isSelected;
        /// <summary>
        /// 表明是否有筛选选项被选择。
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
        }

        /// <summary>
        /// 表明是否有筛选选项被选择。
        /// </summary>
        /// <param name="isSelected"> </param>
        public ModelSelectionEventArgs(bool isSelected)
        {
            this.isSelected = isSelected;
        }
    }
}
