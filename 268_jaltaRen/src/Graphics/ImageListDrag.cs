using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.Graphics
{
    /// <summary>
    /// The drag image the monitors show beside the cursor while calls are dragged between them:
    /// an image of Imagelist (0 while a move is allowed, 1 while it is not, as the VisualQ monitor
    /// uses it) in a small borderless window. One instance serves the process. Written from the
    /// monitors' calls.
    /// </summary>
    public class ImageListDrag
    {
        private static ImageListDrag sInstance;
        private DragWindow mWindow;
        private bool mHidden;

        private ImageListDrag() { }

        public static ImageListDrag GetInstance()
        {
            return sInstance ?? (sInstance = new ImageListDrag());
        }

        public ImageList Imagelist { get; set; }

        public bool InDrag { get; private set; }

        public int DragImageIndex { get; private set; }

        /// <summary>Shows image aImageIndex at the cursor.</summary>
        public void StartDrag(int aImageIndex)
        {
            DragImageIndex = aImageIndex;
            InDrag = true;
            if (Imagelist == null || aImageIndex < 0 || aImageIndex >= Imagelist.Images.Count)
                return;
            if (mWindow == null || mWindow.IsDisposed)
                mWindow = new DragWindow();
            mWindow.BackgroundImage = Imagelist.Images[aImageIndex];
            mWindow.Size = Imagelist.ImageSize;
            DragDrop();
        }

        /// <summary>Moves the image to where the cursor is now.</summary>
        public void DragDrop()
        {
            if (!InDrag || mWindow == null || mWindow.IsDisposed)
                return;
            Point cursor = Cursor.Position;
            mWindow.Location = new Point(cursor.X + 8, cursor.Y + 8);
            if (!mHidden && !mWindow.Visible)
                mWindow.Show();
        }

        /// <summary>Hides the image while the cursor is outside a monitor that takes the drop, and shows it again.</summary>
        public void HideDragImage(bool aHide)
        {
            mHidden = aHide;
            if (mWindow == null || mWindow.IsDisposed)
                return;
            if (aHide)
                mWindow.Hide();
            else
                DragDrop();
        }

        /// <summary>Ends the drag and takes the image away.</summary>
        public void CompleteDrag()
        {
            InDrag = false;
            mHidden = false;
            if (mWindow != null && !mWindow.IsDisposed)
                mWindow.Hide();
        }

        private class DragWindow : Form
        {
            public DragWindow()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                BackgroundImageLayout = ImageLayout.Center;
            }

            protected override bool ShowWithoutActivation { get { return true; } }
        }
    }
}
