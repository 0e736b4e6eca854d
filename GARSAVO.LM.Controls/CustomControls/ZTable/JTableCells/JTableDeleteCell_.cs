/*
 * A table cell that paints a centered Delete or Cancel state image in place of its value. When
 * LMSysEnvironment.DesignMode is false, the constructor cuts two skin images into per-state
 * frames. Each image is a vertical strip of three equal frames, and the first frame of each is
 * kept by state name. Paint lets the base cell draw everything except the content foreground. It
 * then draws Cancel when the owning grid is named jTableDownloading and Delete otherwise.
 * InitializeBackgroundImages slices any other strip the same way into the protected array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GARSAVO.LM.Common.SysResources;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Common.SysResources.Skins;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    /// <summary>
    /// 列表中的删除单元格
    /// </summary>
    public class JTableDeleteCell_ : JTableCell
    {
        private Image currentBackGroundImage;
        /// <summary>
        /// Filled by InitializeBackgroundImages; its length of three sets how many equal slices a
        /// strip is cut into.
        /// </summary>
        protected Image[] backgroundImages = new Image[3];
        /// <summary>
        /// Holds three frames for each state name and is filled only by GetAllStateImage.
        /// </summary>
        private Dictionary<string, Image[]> dicStateIamges = new Dictionary<string, Image[]>();
        private string currentState = String.Empty;
        /// <summary>
        /// Holds the first frame for each state name; Paint reads its Delete and Cancel entries.
        /// </summary>
        private Dictionary<string, Image> dicImages = new Dictionary<string, Image>();

        public JTableDeleteCell_()
        {
            // In design mode no images load, so dicImages stays empty and Paint draws no icon.
            if (!LMSysEnvironment.DesignMode)
            {
                GetAllStateImage();

            }
        }
        public virtual void GetAllStateImage()
        {
            string[] states ={ "Delete", "Cancel" };
            Image image;
            foreach (string state in states)
            {
                image = SkinResourcesManager.GetImage("Table_Btn_"+state);
                // Add throws on an existing key, so a second call on the same cell fails.
                dicStateIamges.Add(state, new Image[3]);
                for (int i = 0; i < 3; i++)
                {
                    // Uses integer division: a 20x62 strip gives three 20x20 frames, frame i
                    // copies source rows from i*20, and the last 2 rows go unused.
                    dicStateIamges[state][i] = new Bitmap(image.Width, image.Height / 3);
                    Graphics g = Graphics.FromImage(dicStateIamges[state][i]);
                    g.DrawImage(image,
                                  0, 0, new Rectangle(new Point(0, i * dicStateIamges[state][i].Height), dicStateIamges[state][i].Size),
                                  GraphicsUnit.Pixel);
                }
                dicImages.Add(state, dicStateIamges[state][0]);
            }
        }
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
                int rowIndex, DataGridViewElementStates cellState,
                object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle advancedBorderStyle,
                DataGridViewPaintParts paintParts)
        {
            // Removing ContentForeground stops the base cell from drawing its value under the
            // icon.
            paintParts &= ~DataGridViewPaintParts.ContentForeground;
            // Any exception, such as the missing key when dicImages is empty, is swallowed, so
            // only what was drawn before it stays.
            try
            {
                base.Paint(graphics, clipBounds, cellBounds,
                           rowIndex, cellState, value, formattedValue, errorText, cellStyle,
                           advancedBorderStyle, paintParts);

                if (this.DataGridView.Name == "jTableDownloading")
                {
                    currentBackGroundImage = dicImages["Cancel"];
                    if (currentBackGroundImage != null)
                    {
                        // Centers with integer math: a 100x30 cell at X,Y with a 20x20 image draws
                        // at X+40, Y+5.
                        graphics.DrawImage(currentBackGroundImage,
                                           new RectangleF((float)(cellBounds.X + (cellBounds.Width - currentBackGroundImage.Width) / 2),
                                                          (float)(cellBounds.Y + (cellBounds.Height - currentBackGroundImage.Height) / 2),
                                                          (float)currentBackGroundImage.Width, (float)currentBackGroundImage.Height));
                    }
                }
                else
                {
                    currentBackGroundImage = dicImages["Delete"];
                    if (currentBackGroundImage != null)
                    {
                        graphics.DrawImage(currentBackGroundImage,
                                           new RectangleF((float)(cellBounds.X + (cellBounds.Width - currentBackGroundImage.Width) / 2),
                                                          (float)(cellBounds.Y + (cellBounds.Height - currentBackGroundImage.Height) / 2),
                                                          (float)currentBackGroundImage.Width, (float)currentBackGroundImage.Height));
                    }
                }
            }
            catch (Exception)
            {
            }

        }
        public virtual void InitializeBackgroundImages(Image image)
        {
            // A null strip leaves the array and the current image unchanged.
            if (image == null)
            {
                return;
            }
            for (int i = 0; i < backgroundImages.Length; i++)
            {
                backgroundImages[i] = new Bitmap(image.Width, image.Height / backgroundImages.Length);
                Graphics g = Graphics.FromImage(backgroundImages[i]);
                g.DrawImage(image,
                              0, 0, new Rectangle(new Point(0, i * backgroundImages[i].Height), backgroundImages[i].Size),
                              GraphicsUnit.Pixel);
            }
            if (backgroundImages[0] != null)
            {
                currentBackGroundImage = backgroundImages[0];
            }


        }
    }

}
