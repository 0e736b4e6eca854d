/*
 * Hosts a row of tab items and keeps one of them selected. Changing SelectedTabItem restyles the
 * old and new items through ActivateItem and then raises Selected. Resizing the strip gives every
 * item the strip's height and repaints it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZCustomTabControl.EventArguments;
using System.ComponentModel;

namespace GARSAVO.LM.Controls.CustomControls.ZCustomTabControl
{
    public class JCustomTabControl : Control
    {
      
        #region 设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // JCustomTabControl
            // 
            BackColor = System.Drawing.Color.FromArgb(114, 161, 239);
            Dock = System.Windows.Forms.DockStyle.Top;
            Size = new System.Drawing.Size(400, 30);
            ResumeLayout(false);

        }

        #endregion

        #region 属性

        public JCustomTabItem SelectedTabItem
        {
            get { return this.selectedTabItem; }
            set
            {
                // Assigning the current item does nothing. Assigning null passes this check while
                // an item is selected, but ActivateItem ignores null, so the selection stays and
                // Selected is still raised with the unchanged item.
                if (this.selectedTabItem != value)
                {
                    ActivateItem(value);
                    OnSelected(new JCustomTabControlEventArgs(this.selectedTabItem));                    
                }
            }
        }

        /// <summary>
        /// Content serialization makes the designer write out the items inside the collection
        /// rather than replace the collection object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public JCustomTabItemCollection JTabItems
        {
            get { return this.jTabItems; }
        }
        public event EventHandler<JCustomTabControlEventArgs> Selected;

        #endregion

        protected void OnSelected(JCustomTabControlEventArgs e)
        {
            if (Selected != null)
                Selected(this, e);
        }


        private JCustomTabItemCollection jTabItems;

        private JCustomTabItem selectedTabItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public JCustomTabControl()
        {
            //通过设计器初始化
            InitializeComponent();
            // The collection is created after InitializeComponent, which has already set Size.
            // That early SizeChanged is why OnSizeChanged checks for null.
            jTabItems = new JCustomTabItemCollection(this);
            
        }

        private void ActivateItem(JCustomTabItem jCustomTabItem)
        {
            if (jCustomTabItem == null)
                return;
            // The old item goes back to its normal colour and first background image and drops to
            // y = 1. The new item takes its selected colour and third image at y = 0, so it stands
            // one pixel higher.
            if (this.jTabItems.Contains(this.selectedTabItem))
            {
                int index = this.jTabItems.IndexOf(this.selectedTabItem);
                this.jTabItems[index].BackColor = this.jTabItems[index].CustomColor;
                this.jTabItems[index].BackgroundImage = this.jTabItems[index].BackgroundImages[0];
                this.jTabItems[index].Location = new System.Drawing.Point(this.jTabItems[index].Location.X, 1);
            }
            this.selectedTabItem = jCustomTabItem;
            this.selectedTabItem.BackColor = this.selectedTabItem.SelectedColor;
            this.selectedTabItem.BackgroundImage = this.selectedTabItem.BackgroundImages[2];
            this.selectedTabItem.Location = new System.Drawing.Point(this.selectedTabItem.Location.X, 0);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            if (jTabItems == null)
                return;
            foreach (JCustomTabItem jCustomTabItem in this.jTabItems)
            {
                jCustomTabItem.Height = this.Height;
                jCustomTabItem.Invalidate();
            }
        }
    }
}
