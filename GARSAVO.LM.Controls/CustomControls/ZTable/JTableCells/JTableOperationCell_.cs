/*
 * Draws an operation button image, centred in a grid cell, chosen from the cell value read as a
 * ResourceState. Outside design mode the constructor cuts each of the Pause, Download and Copy
 * skin images into three equal horizontal strips and keeps the top strip of each in dicImages.
 * Paint maps the state to one of those keys, or to the NoCopy image, and draws it over the base
 * painting. The currentState field is kept between Paint calls on the same instance. The mouse
 * overrides only pass on to the base cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Common.SysResources.Skins;


namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    /// <summary>
    /// 单元格
    /// </summary>
    public class JTableOperationCell_ : JTableCell
    {
        /// <summary>
        /// 背景图片
        /// </summary>
        private Image currentBackGroundImage;
        /// <summary>
        /// 各种状态所对应的图片集合
        /// </summary>
        protected Image[] backgroundImages = new Image[3];
        /// <summary>
        /// 不同的状态的图片集合
        /// </summary>
        private Dictionary<string, Image[]> dicStateIamges = new Dictionary<string, Image[]>();
        /// <summary>
        /// 当前的状态
        /// </summary>
        private string currentState = string.Empty;
        /// <summary>
        /// 各种状态上显示的图片
        /// </summary>
        private Dictionary<string, Image> dicImages = new Dictionary<string, Image>();

        public JTableOperationCell_()
            : base()
        {
            // In design mode dicImages stays empty, so Paint's dictionary lookup throws, the outer
            // catch swallows it, and only the base painting shows.
            if (LMSysEnvironment.DesignMode == false)
            {
                GetAllStateImage();
            }
        }

        /// <summary>
        /// 上面绘制图片
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="cellBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellState"></param>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <param name="errorText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="advancedBorderStyle"></param>
        /// <param name="paintParts"></param>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Clearing the Focus flag means the base painting never draws a focus rectangle on
            // this cell.
            paintParts &= ~DataGridViewPaintParts.Focus;
            
            //先画一个背景
            try
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                    cellState, value, formattedValue, errorText, cellStyle,
                    advancedBorderStyle, paintParts);

                // A null or DBNull value is treated as 0, so it passes through the same numeric
                // check as a stored zero.
                if (value == null || value == DBNull.Value)
                {
                    value = 0;
                }

                ResourceState state;
                try
                {
                    // Convert.ToUInt32 throws on negative, non-numeric or too-large values, and
                    // the catch below turns those into Error; for example, -1 gives Error.
                    if (Enum.IsDefined(typeof(ResourceState), Convert.ToUInt32(value)))
                    {
                        state = (ResourceState)Convert.ToUInt32(value);
                    }
                    else
                    {
                        state = ResourceState.Error;
                    }
                }
                catch
                {
                    state = ResourceState.Error;
                }

                // The button image is drawn only when the caller asks for content foreground.
                if ((DataGridViewPaintParts.ContentForeground & paintParts) == DataGridViewPaintParts.ContentForeground)
                {
                    // A state with no case here, such as Error, leaves currentState as the
                    // previous Paint call set it, so that earlier image is drawn again.
                    switch (state)
                    {
                        case ResourceState.Copied:
                        case ResourceState.Copied_:
                            //不可复制，隐藏操作项
                            currentState = "NoCopy";
                            break;
                        case ResourceState.DownloadWaiting:
                        case ResourceState.DownloadReadiness:
                        case ResourceState.Downloading:
                            currentState = "Pause";
                            break;
                        case ResourceState.DownloadPause:
                        case ResourceState.Null:
                            currentState = "Download";
                            break;
                        case ResourceState.Downloaded:
                        case ResourceState.CopyWaiting:
                        case ResourceState.CopyReadiness:
                        case ResourceState.Copying:
                        case ResourceState.CopyCancel:
                        case ResourceState.CopyError:
                            currentState = "Copy";
                            break;
                    }

                    if (currentState != "NoCopy")
                    {
                        // In the grid named jTableDownloading, rows in a Copy state show no
                        // button, only the base painting.
                        if (this.DataGridView.Name == "jTableDownloading" && currentState == "Copy")
                        {
                            return;
                        }

                        // The key is always one of the three names loaded by GetAllStateImage, and
                        // the image is strip 0 of that skin image.
                        currentBackGroundImage = dicImages[currentState];
                        // Centring uses integer division; for a 100x30 cell at (10,5) and a 24x18
                        // image, the image lands at x=10+76/2=48 and y=5+12/2=11.
                        graphics.DrawImage(currentBackGroundImage, new RectangleF(cellBounds.X + (cellBounds.Width - currentBackGroundImage.Width) / 2, cellBounds.Y + (cellBounds.Height - currentBackGroundImage.Height) / 2, currentBackGroundImage.Width, currentBackGroundImage.Height));
                    }
                    else//已拷贝
                    {
                        // The NoCopy image is fetched on every paint and drawn whole, not cut into
                        // strips.
                        Image img = SkinResourcesManager.GetImage("Table_Btn_NoCopy");
                        graphics.DrawImage(img, new RectangleF(cellBounds.X + (cellBounds.Width - img.Width) / 2, cellBounds.Y + (cellBounds.Height - img.Height) / 2, img.Width, img.Height));
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 初始化所有状态的图片
        /// </summary>
        public virtual void GetAllStateImage()
        {
            // These names must match the currentState values set in Paint, because they become the
            // dicImages keys.
            string[] stateNames = new string[] { "Pause", "Download", "Copy" };

            Image stateImage;
            for (int stateIndex = 0; stateIndex < stateNames.Length; stateIndex++)
            {
                stateImage = SkinResourcesManager.GetImage("Table_Btn_" + stateNames[stateIndex]);
                // Calling this method twice on one instance throws, since Dictionary.Add rejects
                // keys that already exist.
                dicStateIamges.Add(stateNames[stateIndex], new Image[3]);
                for (int imageIndex = 0; imageIndex < 3; imageIndex++)
                {
                    // Strip height is the image height divided by 3 with integer division; a
                    // 72-pixel image gives 24-pixel strips, and any leftover rows are dropped.
                    dicStateIamges[stateNames[stateIndex]][imageIndex] = new Bitmap(stateImage.Width, stateImage.Height / 3);
                    Graphics g = Graphics.FromImage(dicStateIamges[stateNames[stateIndex]][imageIndex]);
                    // The source rectangle starts at imageIndex times the strip height, so a
                    // 72-pixel image is read from y=0, 24 and 48.
                    g.DrawImage(stateImage, 0, 0, new Rectangle(new Point(0, imageIndex * dicStateIamges[stateNames[stateIndex]][imageIndex].Height),
                        dicStateIamges[stateNames[stateIndex]][imageIndex].Size), GraphicsUnit.Pixel);
                }
                // Only the first strip of each state is used for drawing; the other two stay in
                // dicStateIamges.
                dicImages.Add(stateNames[stateIndex], dicStateIamges[stateNames[stateIndex]][0]);
            }
        }

        /// <summary>
        /// 初始化三种状态的图片
        /// </summary>
        /// <param name="image"></param>
        public virtual void InitializeBackgroundImages(Image image)
        {
            // A null image leaves backgroundImages and currentBackGroundImage as they were.
            if (image == null)
            {
                return;
            }

            for (int i = 0; i < backgroundImages.Length; i++)
            {
                // This uses the same slicing as GetAllStateImage, with the array length (3) as the
                // number of strips.
                backgroundImages[i] = new Bitmap(image.Width, image.Height / backgroundImages.Length);
                Graphics g = Graphics.FromImage(backgroundImages[i]);
                g.DrawImage(image, 0, 0, new Rectangle(new Point(0, i * backgroundImages[i].Height),
                    backgroundImages[i].Size), GraphicsUnit.Pixel);
            }

            if (backgroundImages[0] != null)
            {
                // Paint sets currentBackGroundImage again from dicImages before it draws, so the
                // grid does not show this value.
                currentBackGroundImage = backgroundImages[0];
            }
        }

        /// <summary>
        /// 鼠标移入该单元格
        /// </summary>
        /// <param name="rowIndex"></param>
        protected override void OnMouseEnter(int rowIndex)
        {
            // The enter, leave, down and up overrides add no behaviour of their own beyond calling
            // the base cell.
            base.OnMouseEnter(rowIndex);
        }
        /// <summary>
        /// 鼠标移出该单元格
        /// </summary>
        /// <param name="rowIndex"></param>
        protected override void OnMouseLeave(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);
        }
        /// <summary>
        /// 鼠标在该单元格按下
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseDown(e);
        }
        /// <summary>
        /// 鼠标在该单元格击起
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseUp(e);
        }
    }
}
