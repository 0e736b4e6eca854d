/*
 * Runs a search bar: typed text goes to SearchManager.SearchText when Enter or the button is
 * pressed. Text that starts with the ISBN prefix, after ToDBCCase, is switched to ISBN search once
 * it holds 13 digits. The box then narrows from 331 to 226 pixels, so that it ends before the ISBN
 * label at x=239. A grey hint text fills the box while it is empty and is cleared on a
 * mouse-driven focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Controls.ExtendedControls.ZButton;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.SysEnvironments.LMSys;
namespace GARSAVO.LM.ServiceAuxiliaryModules.Search
{
    public partial class SearchView : UserControl
    {
        private string isbnFlag = "978";
        private string hintText = "请输入（科目、书本名称）或条形码";
        public SearchView()
        {
            InitializeComponent();
            if (!LMSysEnvironment.DesignMode)
            {
                LoadSkins();
            }
            RegisterEvent();
        }

        private void RegisterEvent()
        {
            searchBox.GotFocus+=new EventHandler(searchBox_GotFocus);
        }

        private void LoadSkins()
        {
            // The skin background is fitted to the control's current width.
            this.BackgroundImage = ImageManager.GetImageFromMap(SkinResourcesManager.GetImage("Search_Boxbg"), this.Width);
            this.jcbSearch.InitializeBackgroundImages(SkinResourcesManager.GetImage("Search_Btn"));
            // The hint is only set outside design mode.
            searchBox.Text = hintText;
        }
        private void jcbSearch_Click(object sender, EventArgs e)
        {
            // The hint and whitespace-only input are not searched, but non-blank text is published
            // untrimmed.
            if (searchBox.Text == hintText || searchBox.Text.Trim() == "") return;
            SearchManager.SearchText = searchBox.Text;
        }

       
        /// <summary>
        /// isinit keeps the warning and truncation from running again while the modal dialog is
        /// open.
        /// </summary>
        private bool isinit = false;
        private void searchbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // For printable keys the selection is removed first so the length checks see the text
            // the key will change.
            if (!char.IsControl(e.KeyChar)) searchBox.SelectedText = "";
            // Past 50 characters the text is cut back to 50, the caret moves to the end, and the
            // key is dropped.
            if (searchBox.Text.Length > 50)
            {
                if (!isinit)
                {
                    isinit = true;
                    JCustomMessageBox.ShowDialog("输入字符已到极限！", MessageBoxIcon.Warning);
                    searchBox.Text = searchBox.Text.Substring(0, 50);
                    searchBox.SelectionStart = searchBox.Text.Length;
                    isinit = false;
                }
                e.Handled = true;
            }
            if ((SDBCCase.ToDBCCase(searchBox.Text).StartsWith(isbnFlag)))
            {
                // In ISBN mode, once 13 characters remain without hyphens, every key except
                // backspace (8) is dropped.
                if (e.KeyChar != 8 && searchBox.Text.Replace("-", "").Length >= 13)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            // Enter (13) runs the same search as clicking the button.
            if (e.KeyChar == Convert.ToChar(13))
            {
                jcbSearch_Click(null, null);
            }
        }

        private void searchbox_Leave(object sender, EventArgs e)
        {

            if (searchBox.Text == string.Empty)
            {
                searchBox.Text = hintText;
                searchBox.ForeColor = Color.FromArgb(120, 120, 120);
            }
        }

        private void searchBox_GotFocus(object sender, EventArgs e)
        {
                // The hint is only cleared when the pointer is inside this control's screen
                // bounds, as on a click.
                if (this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
                {
                    if (searchBox.Text == hintText)
                    {
                        searchBox.Text = string.Empty;
                    }
                    searchBox.ForeColor = Color.Black;
                }
        }

        private void searchBox_TextChanged(object sender, EventArgs e)
        {
            if ((SDBCCase.ToDBCCase(searchBox.Text).StartsWith(isbnFlag)))
            {
                // For example, "9787111234567" parses and is shown as "978-7-111234-56-7". That
                // reformat raises TextChanged again, which yields the same text.
                if (SDBCCase.ToDBCCase(searchBox.Text).Replace("-", "").Length == 13)
                {
                    long isbn = 0;
                    if (long.TryParse(SDBCCase.ToDBCCase(searchBox.Text.Replace("-", "")), out isbn))
                    {
                        searchBox.Width = 226;
                        searchBox.Text = string.Format("{0:000-0-000000-00-0}", isbn);
                        SearchManager.SearchMode = SearchCriteria.ISBN;
                    }
                }
            }
            else
            {
                // ISBN-prefixed text shorter than 13 digits keeps the previous width and mode.
                searchBox.Width = 331;
                SearchManager.SearchMode = SearchCriteria.SearchText;
            }
        }
    }
}
