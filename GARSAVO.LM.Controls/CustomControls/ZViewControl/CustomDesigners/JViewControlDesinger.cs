/*
 * Sets the design-time behavior of JViewControl: it accepts only JViewPage children (or designers
 * that are JViewPageDesigner), passes mouse input to its left and right buttons, and stops grid
 * drawing while adornments are painted. The drawGrid field is shared state: the DrawGrid property
 * reports it, and OnPaintAdornments clears it around the base call, so any grid drawing done
 * during that call sees false.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZViewControl.CustomDesigners
{
    public class JViewControlDesinger : ParentControlDesigner   
    {
        /// <summary>
        /// 设置是否画网格和自动吸附线
        /// </summary>
        protected override bool DrawGrid
        {
            get
            {
                return drawGrid;
            }
        }
        /// <summary>
        /// 以这个控件为父时,是否能包容控件
        /// </summary>
        public override bool CanParent(Control control)
        {
            if (control is JViewPage)
            {
                return true;
            }
            // Any other control type, including null, is rejected as a child in the designer.
            return false;
        }
        /// <summary>
        /// 以这个控件为父时,是否能包容控件
        /// </summary>
        public override bool CanParent(ControlDesigner controlDesigner)
        {
            if (controlDesigner is JViewPageDesigner)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 为了在 Form 的 OnPaint 中禁止画网格，而做的多余 Override 函数
        /// </summary>
        private bool drawGrid = true;
        /// <summary>
        /// 设置鼠标滑过特定的地方时,显示箭头
        /// </summary>
        protected override bool GetHitTest(Point point)
        {
            // The point comes in screen coordinates, so each button converts it with PointToClient
            // before testing its own client rectangle; returning true hands the mouse to that
            // button at design time instead of selecting the control.
            JViewControl jViewControl = this.Control as JViewControl;
            Rectangle backButtonRec = jViewControl.btnLeft.ClientRectangle;
            if (backButtonRec.Contains(jViewControl.btnLeft.PointToClient(point)))
            {
                return true;
            }
            if (jViewControl.btnRight.ClientRectangle.Contains(jViewControl.btnRight.PointToClient(point)))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 不画虚线边框
        /// </summary>
        protected override void OnPaintAdornments(PaintEventArgs e)
        {
            drawGrid = false;//为了在 Form 的 OnPaint 中禁止画网格，不是多余代码
            base.OnPaintAdornments(e);
            // Restored afterwards so DrawGrid reads true outside adornment painting.
            drawGrid = true;//为了在 Form 的 OnPaint 中禁止画网格，不是多余代码
        }
    }
}
