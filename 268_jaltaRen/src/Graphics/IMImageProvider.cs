using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.Graphics
{
    /// <summary>
    /// Provides the images used to show instant messaging presence states.
    /// </summary>
    public class IMImageProvider : Component
    {
        /// <summary>
        /// Unknown presence image key.
        /// </summary>
        public const string UnknownIcon = "Unknown";
        /// <summary>
        /// Offline presence image key.
        /// </summary>
        public const string OfflineIcon = "Offline";
        /// <summary>
        /// Idle presence image key.
        /// </summary>
        public const string IdleIcon = "Idle";
        /// <summary>
        /// Away presence image key.
        /// </summary>
        public const string AwayIcon = "Away";
        /// <summary>
        /// Busy presence image key.
        /// </summary>
        public const string BusyIcon = "Busy";
        /// <summary>
        /// Do not disturb presence image key.
        /// </summary>
        public const string DNDIcon = "DND";

        /// <summary>
        /// Shared instance, created lazily without locking, so it should be first requested on the
        /// UI thread.
        /// </summary>
        private static IMImageProvider s_instance;

        private IContainer components;
        private ImageList IMStateImages;

        /// <summary>
        /// Initializes a new instance of the <see cref="IMImageProvider"/> class.
        /// </summary>
        public IMImageProvider()
        {
            // The designer step loads the image list, so GetImage may be called right after
            // construction.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IMImageProvider"/> class.
        /// </summary>
        /// <param name="container">Container the component is added to.</param>
        public IMImageProvider(IContainer container)
        {
            // Adding to the container before the images are loaded ties this component's disposal
            // to the container's lifetime.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Returns the shared instance, creating it on first use.
        /// </summary>
        public static IMImageProvider GetInstance()
        {
            if (s_instance == null)
            {
                s_instance = new IMImageProvider();
            }
            return s_instance;
        }

        /// <summary>
        /// Returns the image stored under the given key, or null if there is none.
        /// </summary>
        /// <param name="key">Image key.</param>
        public Image GetImage(string key)
        {
            // Missing keys return null rather than throwing, so callers must handle a null image
            // for an unknown presence key.
            if (IMStateImages.Images.ContainsKey(key))
            {
                return IMStateImages.Images[key];
            }
            return null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Key names are assigned by position in the stored image stream; reordering these calls
        /// would show the wrong icon for a state.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IMImageProvider));
            IMStateImages = new ImageList(components);
            IMStateImages.ImageStream = (ImageListStreamer)resources.GetObject("IMStateImages.ImageStream");
            IMStateImages.TransparentColor = Color.Transparent;
            IMStateImages.Images.SetKeyName(0, DNDIcon);
            IMStateImages.Images.SetKeyName(1, IdleIcon);
            IMStateImages.Images.SetKeyName(2, UnknownIcon);
            IMStateImages.Images.SetKeyName(3, AwayIcon);
            IMStateImages.Images.SetKeyName(4, BusyIcon);
            IMStateImages.Images.SetKeyName(5, OfflineIcon);
        }
    }
}
