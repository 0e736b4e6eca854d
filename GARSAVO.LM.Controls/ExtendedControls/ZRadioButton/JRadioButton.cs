/*
 * Radio button whose ability to receive focus can be switched at run time through the Selectable
 * control style.
 */
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.ExtendedControls.ZRadioButton
{
    public class JRadioButton : System.Windows.Forms.RadioButton
    {
        #region Properties
        /// <summary>
        /// 是否可以响应选择
        /// </summary>
        public bool Selectable
        {
            get { return this.GetStyle(ControlStyles.Selectable); }
            set { this.SetStyle(ControlStyles.Selectable, value); }
        }
        #endregion
    }
}
