/*
 * Shows an image tile and raises its own mouse enter and leave events. Mouse entry installs a
 * global mouse hook and subscribes to its move events. Each hooked move checks whether the cursor
 * has left the control's screen rectangle. If it has, the control raises the leave event,
 * unsubscribes and uninstalls the hook. The active flag ties the two handlers together, and
 * Selected swaps the background between the normal and selected images.
 */
namespace GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Timers;
    using GARSAVO.LM.Utilities;
    using GARSAVO.LM.Hooks;

    [ToolboxItem(false)]
    public partial class BoutiqueFocusItem : Control
    {
        private string moduleID = "-1";
        private int catalogID = -1;
        private int index = -1;

        public BoutiqueFocusItem()
        {
            InitializeComponent();
        }

        private void BoutiqueFocusItem_MouseEnter(object sender, EventArgs e)
        {
            MouseHook.InstallMouseHookProc();
            // Removing before adding keeps exactly one subscription if enter fires again before a
            // leave, so a single move cannot raise leave twice.
            MouseHook.MouseMove -= new MouseEventHandler(MouseHook_MouseMove);
            MouseHook.MouseMove += new MouseEventHandler(MouseHook_MouseMove);
            active = true;
            OnItemMouseEnter(e);
        }

        private void MouseHook_MouseMove(object sender, MouseEventArgs e)
        {
            if (active)
            {
                // The client rectangle is converted to screen coordinates to match the hook's
                // cursor location; for a 16x16 control at screen (100,100), a cursor at x 116
                // already counts as outside.
                if (!RectangleToScreen(ClientRectangle).Contains(MouseHook.MouseLocation))
                {
                    // The hook's MouseEventArgs is passed on as the leave event's EventArgs.
                    OnItemMouseLeave(e);
                    active = false;
                    MouseHook.MouseMove -= new MouseEventHandler(MouseHook_MouseMove);
                    MouseHook.UninstallMouseHookProc();
                }
            }
        }

        public string ModuleID
        {
            get { return moduleID; }
            set { moduleID = value; }
        }

        public int CatalogID
        {
            get { return catalogID; }
            set { catalogID = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        private Image publicityImage;
        private Image normalImage;
        private Image selectedImage;
        private bool active = false;
        /// <summary>
        /// Write-only: it assigns whichever image is stored at that moment, so NormalImage and
        /// SelectedImage must be set first.
        /// </summary>
        public bool Selected
        {
            set
            {
                if (value)
                    this.BackgroundImage = selectedImage;
                else
                    this.BackgroundImage = normalImage;
            }
        }
        public Image PublicityImage
        {
            get { return publicityImage; }
            set { publicityImage = value; }
        }
        public Image NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; }
        }
        public Image SelectedImage
        {
            get { return selectedImage; }
            set { selectedImage = value; }
        }


        private EventHandler<EventArgs> ItemMouseEnterEvent;
        public event EventHandler<EventArgs> ItemMouseEnter
        {
            add
            {
                ItemMouseEnterEvent += value;
            }
            remove
            {
                ItemMouseEnterEvent -= value;
            }
        }

        /// <summary>
        /// Subscribers receive this control as sender.
        /// </summary>
        protected void OnItemMouseEnter(EventArgs e)
        {
            if (ItemMouseEnterEvent != null)
                ItemMouseEnterEvent(this, e);
        }

        private EventHandler<EventArgs> ItemMouseLeaveEvent;
        public event EventHandler<EventArgs> ItemMouseLeave
        {
            add
            {
                ItemMouseLeaveEvent += value;
            }
            remove
            {
                ItemMouseLeaveEvent -= value;
            }
        }

        protected void OnItemMouseLeave(EventArgs e)
        {
            if (ItemMouseLeaveEvent != null)
                ItemMouseLeaveEvent(this, e);
        }
    }
}
