/*
 * Shows a strip with a total progress bar, a "done/total" label and a public stop button for a
 * batch copy. The caller pushes counts through the setters, and finished work is counted as copied
 * plus failed items against the total. Label text is written through Invoke so the setters can run
 * on a worker thread, which needs the control's handle to exist first. Skin images load right
 * after InitializeComponent because the button must already exist.
 */
using System.Windows.Forms;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Controls.ExtendedControls.ZButton;
using GARSAVO.LM.Controls.CustomControls.ZCustomProgressBar;

namespace GARSAVO.LM.ServiceAuxiliaryModules.Animations
{
    /// <summary>
    /// 下载数据流动画
    /// </summary>
    public partial class CopyAnimation : UserControl
    {
        #region -- 请保持该节内容位顶部 --

        /// <summary>
        /// Also used as the progress bar maximum. Every count is cast to uint for the bar, so all
        /// counts are expected to be non-negative.
        /// </summary>
        private int copyResourceCount = 0; // 将要复制的所有资源总数
        private int copiedResourceCount = 0; // 已复制到优学通资源数量
        private int copyingResourceCount = 0; // 正在复制到优学通资源数量
        private int copyErrorResourceCount = 0; // 复制出错资源数量

        public CopyAnimation()
        {
            InitializeComponent();
            LoadSkins();
        }

        #region -- 皮肤 --
        private void LoadSkins()
        {
            jcbtnStop.InitializeBackgroundImages(SkinResourcesManager.GetImage("btn_commom"));
        }
        #endregion

        /// <summary>
        /// Invoke needs a concrete delegate type, so the anonymous methods below are wrapped in
        /// this parameterless one.
        /// </summary>
        private delegate void CustomAction();

        /// <summary>
        /// 设置资源总数
        /// </summary>
        /// <param name="copyResourceCount"></param>
        public void SetCopyResourceCount(int copyResourceCount)
        {
            this.copyResourceCount = copyResourceCount;
            jcprgTotle.MaximumValue = (uint)this.copyResourceCount;
            // Failed items count as done. For example, a total of 20 with 11 copied and 2 errors
            // puts the bar at 13 of 20 and the label at "13/20".
            jcprgTotle.Value = (uint)(copiedResourceCount + copyErrorResourceCount);

            this.Invoke(new CustomAction(
                delegate
                {
                    lbProgress.Text = string.Format("{0}/{1}", (copiedResourceCount + copyErrorResourceCount), this.copyResourceCount);
                }
                ));
        }

        /// <summary>
        /// 设置已复制到优学通资源数量
        /// </summary>
        /// <param name="copiedResourceCount"></param>
        public void SetCopiedResourceCount(int copiedResourceCount)
        {
            this.copiedResourceCount = copiedResourceCount;
            jcprgTotle.MaximumValue = (uint)copyResourceCount;
            jcprgTotle.Value = (uint)(this.copiedResourceCount + copyErrorResourceCount);

            this.Invoke(new CustomAction(
                delegate
                {
                    lbProgress.Text = string.Format("{0}/{1}", (this.copiedResourceCount + copyErrorResourceCount), copyResourceCount);
                }
                ));
        }

        /// <summary>
        /// 设置正在复制资源数量
        /// </summary>
        /// <param name="copyingResourceCount"></param>
        public void SetCopyingResourceCount(int copyingResourceCount)
        {
            this.copyingResourceCount = copyingResourceCount;
        }

        /// <summary>
        /// 设置复制出错资源数量
        /// </summary>
        /// <param name="copyErrorResourceCount"></param>
        public void SetCopyErrorResourceCount(int copyErrorResourceCount)
        {
            this.copyErrorResourceCount = copyErrorResourceCount;

            // Only the label is refreshed here. The bar picks up the new error count on the next
            // total or copied update.
            this.Invoke(new CustomAction(
                delegate
                {
                    lbProgress.Text = string.Format("{0}/{1}", (copiedResourceCount + this.copyErrorResourceCount), copyResourceCount);
                }
                ));
        } 

        #endregion
    }
}
