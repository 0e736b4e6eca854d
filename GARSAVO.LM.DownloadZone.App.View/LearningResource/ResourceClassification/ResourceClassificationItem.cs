/*
 * Provides a clickable, auto-sized label used as one classification entry. It holds an ID, a
 * string of IDs and an order index for its callers. Text is shown with one space added on each
 * side. Setting SelectColor changes the text colour and shows a skin background image only when
 * the colour is white.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Common.SysResources.Skins;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification
{
	public class ResourceClassificationItem : Label
	{
		#region 重写

		/// <summary>
		/// The getter returns the padded string, so reading Text and assigning it back pads again:
		/// "A" becomes " A ", then "  A  ".
		/// </summary>
		public override string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = " " + value + " ";
				base.Text = this.text;
			}
		} 

		#endregion

		#region 属性

		/// <summary>
		/// 元素ID
		/// </summary>
		public int ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		/// <summary>
		/// 元素包括子元素ID[eg:1,2,3,4,5]
		/// </summary>
		public string IDS
		{
			get
			{
				return this.ids;
			}
			set
			{
				this.ids = value;
			}
		}

		/// <summary>
		/// 选中显示的颜色
		/// </summary>
		public Color SelectColor
		{
			set
			{
				this.selectColor = value;
				this.ForeColor = value;
                if (this.selectImage == null)
                {
                    // Built only once, from the width at the first SelectColor assignment; later
                    // width changes do not rebuild it.
                    this.selectImage = ImageManager.GetImageFromMap(SkinResourcesManager.GetImage("ClassiFication_Item_bg"), this.Width);
                }
                // White shows the background image; any other colour removes it.
                if (value == Color.White)
                {
                    this.Image = this.selectImage;
                }
                else
                {
                    this.Image = null;
                }
			}
		}

        /// <summary>
        /// 指示标号
        /// </summary>
        public int Order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
            }
        } 

		#endregion

		#region 变量

		private System.ComponentModel.IContainer components = null;
		private string text = string.Empty;
		private Color selectColor = Color.FromArgb(196, 124, 12);
        private Image selectImage;
		/// <summary>
		/// Stays -1 until a caller assigns an ID; order below starts at -1 the same way.
		/// </summary>
		private int id = -1;
		private string ids = String.Empty;
        private int order = -1; 

		#endregion

		#region 构造

		public ResourceClassificationItem()
		{
			InitializeComponent();
			// Replaces the designer height of 25 with 18, the same as MinimumSize.
			this.Height = 18;
		} 

		#endregion

		#region 组件设计器生成的代码

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoSize = true;
			this.BackColor = Color.FromArgb(247, 248, 250);
			this.Cursor = Cursors.Hand;
			this.ForeColor = Color.FromArgb(108, 108, 108);
			this.Margin = new Padding(10, 5, 10, 5);
			this.MinimumSize = new Size(0, 18);
			this.Size = new Size(100, 25);
			this.TextAlign = ContentAlignment.MiddleCenter;
			this.ResumeLayout(false);
		}

		#endregion
	}
}
