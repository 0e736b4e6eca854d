/*
 * Makes image buttons behave as radio buttons. A nested group holds the buttons added to it, and
 * setting one button's Selected to true makes the group clear every other selected member. The
 * selected state drives the picture: while a button is selected, every request for a state image
 * is turned into image 2; otherwise the request passes through unchanged. Clicking runs the
 * inherited click handling first and only then selects the button.
 */
using System;
using System.Collections.Generic;

namespace GARSAVO.LM.Controls.ExtendedControls.ZButton
{
    /// <summary>
    /// 单选按钮：同一组中只有一个按钮处于选中状态，选中的按钮显示第 2 个状态图像
    /// </summary>
    public class JCustomRadioButton : JCustomButton
    {
        #region Fields
        private bool selected = false;
        private JRadioButtonGroup owningGroup = null;
        #endregion

        #region Properties
        /// <summary>
        /// 所属按钮组
        /// </summary>
        public JRadioButtonGroup OwningGroup
        {
            get { return owningGroup; }
            set { owningGroup = value; }
        }

        /// <summary>
        /// 是否选中；选中时组内其他按钮取消选中
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                // Only a true value reaches the group, so clearing one button never touches the
                // others and a group can end up with nothing selected.
                if (selected && owningGroup != null)
                {
                    owningGroup.Deselect(this);
                }
                // Redraws at once so the picture follows the new state: image 2 when selected,
                // image 0 when cleared.
                ShowBackgroundImage(0);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// 激活按钮：选中本按钮
        /// </summary>
        public void ActivateButton()
        {
            Selected = true;
        }

        public override void InitializeBackgroundImages(System.Drawing.Image image)
        {
            base.InitializeBackgroundImages(image);
            ShowBackgroundImage(0);
        }

        /// <summary>
        /// 选中的按钮始终显示第 2 个状态图像
        /// </summary>
        protected override void ShowBackgroundImage(int index)
        {
            base.ShowBackgroundImage(selected ? 2 : index);
        }

        /// <summary>
        /// 先执行 Click 事件处理，再选中本按钮（处理程序中 Selected 仍是点击前的状态）
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ActivateButton();
        }
        #endregion

        /// <summary>
        /// 单选按钮组
        /// </summary>
        public class JRadioButtonGroup
        {
            private List<JCustomRadioButton> buttons = new List<JCustomRadioButton>();

            /// <summary>
            /// 添加按钮到组
            /// </summary>
            public void Add(JCustomRadioButton button)
            {
                buttons.Add(button);
                button.OwningGroup = this;
            }

            /// <summary>
            /// 除 button 外，组内按钮全部取消选中
            /// </summary>
            internal void Deselect(JCustomRadioButton button)
            {
                foreach (JCustomRadioButton other in buttons)
                {
                    if (other != button && other.Selected)
                    {
                        // Setting false skips the Deselect call, so clearing a member does not
                        // recurse back into the group.
                        other.Selected = false;
                    }
                }
            }
        }
    }
}
