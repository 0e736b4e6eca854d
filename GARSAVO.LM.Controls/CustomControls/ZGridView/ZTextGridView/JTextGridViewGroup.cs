/*
 * Holds the layout settings and items of one group in a text grid view: column count, item size,
 * position, total height, and a header with title text and drawing tools. The class computes
 * nothing itself and only stores values and returns them, so Height and Position keep their
 * defaults until other code sets them. Only the constructor that takes a JTextGridViewControl
 * creates the Items collection and ties it to that control and to this group. The parameterless
 * constructor leaves both JTextGridViewControl and Items null.
 */
using System.Drawing;

namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView
{
    public class JTextGridViewGroup
    {
        private int height = 0;
        /// <summary>
        /// Layout defaults are three columns, each item 120 by 80, with the group placed at the
        /// origin.
        /// </summary>
        private int columnNumber = 3;
        private Size itemSize = new Size(120, 80);
        private Point position = new Point(0, 0);
        /// <summary>
        /// Each group gets its own header instance, with its own Font, Brush and Pen objects,
        /// unless Header is replaced.
        /// </summary>
        private JGridViewGroupHeader header = new JGridViewGroupHeader();
        private JTextGridViewControl jTextGridViewControl = null;
        private JTextGridViewControl.JTextGridViewConllection items = null;

        /// <summary>
        /// 列数量
        /// </summary>
        public int ColumnNumber
        {
            get { return this.columnNumber; }
            set { this.columnNumber = value; }
        }
        /// <summary>
        /// 组总高度
        /// </summary>
        public int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }
        /// <summary>
        /// 选项尺寸
        /// </summary>
        public Size ItemSize
        {
            get { return this.itemSize; }
            set { this.itemSize = value; }
        }
        /// <summary>
        /// 位置
        /// </summary>
        public Point Position
        {
            get { return this.position; }
            set { this.position = value; }
        }
        /// <summary>
        /// 页头
        /// </summary>
        public JGridViewGroupHeader Header
        {
            get { return this.header; }
            set { this.header = value; }
        }
        /// <summary>
        /// 控件
        /// </summary>
        public JTextGridViewControl JTextGridViewControl
        {
            get { return this.jTextGridViewControl; }
            set { this.jTextGridViewControl = value; }
        }
        /// <summary>
        /// 集合
        /// </summary>
        public JTextGridViewControl.JTextGridViewConllection Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
        /// <summary>
        /// 文本页头
        /// </summary>
        public class JGridViewGroupHeader
        {
            // 文字
            private string text = string.Empty;
            /// <summary>
            /// Spacing starts at 20, and Text starts as an empty string rather than null.
            /// </summary>
            private int spacing = 20;
            /// <summary>
            /// Bold 10.5-point title font; the trailing byte argument is the GDI character set.
            /// </summary>
            private Font font = new Font("微软雅黑", 10.5f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            private Brush brush = new SolidBrush(Color.FromArgb(100,100,100));
            private Pen pen = new Pen(Color.FromArgb(224, 228, 241));
            
            public string Text
            {
                get { return this.text; }
                set { this.text = value; }
            }

            public int Spacing
            {
                get { return this.spacing; }
                set { this.spacing = value; }
            }

            public Font Font
            {
                get { return this.font; }
                set { this.font = value; }
            }

            public Brush Brush
            {
                get { return this.brush; }
                set { this.brush = value; }
            }

            public Pen Pen { get => this.pen; set => this.pen = value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public JTextGridViewGroup()
        {
            
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="jTextGridViewControl"></param>
        public JTextGridViewGroup(JTextGridViewControl jTextGridViewControl)
        {
            // The control is assigned before the collection is built, so the collection receives
            // the same control this group holds.
            this.jTextGridViewControl = jTextGridViewControl;
            this.items = new JTextGridViewControl.JTextGridViewConllection(this.jTextGridViewControl, this);
        }
    }
}
