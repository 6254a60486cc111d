/*
 * Lets the user choose which licensed audio codecs are enabled and in what order, using a
 * checkable tree with up and down buttons. DataSource holds the ordered list of enabled codecs,
 * and every accepted change to it raises PropertyChanged and rebuilds the tree. The rebuilt tree
 * lists the checked codecs in list order, then the remaining licensed codecs unchecked. Checking,
 * unchecking or moving a node builds a new list, assigns it to DataSource and reselects the same
 * codec in the rebuilt tree. Button clicks and selection handling only run after HookEvents, and
 * the static mBindingControl flag mutes the tree handlers while nodes are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.Collections;

namespace YourSiteExplorer.Controls
{
    public partial class AudioCodecSelector : UserControl, INotifyPropertyChanged
    {
        private IList<AudioCodecs> mDataSource;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Read once when the instance is created; only codecs in this sequence ever appear in the
        /// tree.
        /// </summary>
        private readonly IEnumerable<AudioCodecs> mLicencedCodecs = SIPMediaServer.GetLicensedCodecs();

        /// <summary>
        /// Static, so this flag is shared by every AudioCodecSelector instance; it is true only
        /// while BindTreeControl rebuilds nodes.
        /// </summary>
        private static bool mBindingControl = false;

        public IList<AudioCodecs> DataSource
        {
            get
            {
                return mDataSource;
            }
            set
            {
                // A list is stored only when it is a different reference and
                // CollectionUtil.AreEqual also judges it different; otherwise no event is raised
                // and the tree is left as it is.
                if (!Equals(mDataSource, value) && !CollectionUtil.AreEqual((System.Collections.IList)mDataSource, (System.Collections.IList)value))
                {
                    mDataSource = value;
                    OnPropertyChanged("DataSource");
                }
            }
        }

        public AudioCodecSelector()
        {
            InitializeComponent();
            btnCodecUp.Image = Properties.Resources.navigate_up16x16;
            btnCodecDown.Image = Properties.Resources.navigate_down16x16;
            // Both buttons stay disabled until SelectedCodecChanged sees a checked node that has
            // room to move.
            btnCodecUp.Enabled = false;
            btnCodecDown.Enabled = false;
        }

        /// <summary>
        /// Must be called before the buttons and tree selection respond; UnHookEvents removes the
        /// same four handlers.
        /// </summary>
        public void HookEvents()
        {
            btnCodecUp.MouseClick += MoveCodecUpClick;
            btnCodecDown.MouseClick += MoveCodecDownClick;
            treeCodes.AfterCheck += CodecCheckChanged;
            treeCodes.AfterSelect += SelectedCodecChanged;
        }

        public void UnHookEvents()
        {
            btnCodecUp.MouseClick -= MoveCodecUpClick;
            btnCodecDown.MouseClick -= MoveCodecDownClick;
            treeCodes.AfterCheck -= CodecCheckChanged;
            treeCodes.AfterSelect -= SelectedCodecChanged;
        }

        private void MoveItem(bool movingUp)
        {
            var item = (AudioCodecs)treeCodes.SelectedNode.Tag;
            // Works on a copy so that DataSource receives a new list. Example: [A, B, C] with B
            // selected, moving up: sourceIndex 1, targetIndex 0, B is removed and inserted at 0,
            // giving [B, A, C].
            var list = DataSource.ToList();
            var sourceIndex = list.IndexOf(item);
            var targetIndex = movingUp ? sourceIndex - 1 : sourceIndex + 1;
            // An unchecked codec is not in the list, so sourceIndex is -1 and nothing moves.
            if (sourceIndex >= 0)
            {
                // Moving down from the last of three codecs gives targetIndex 3 == Count; the item
                // is removed and appended again, so the order stays the same.
                if (targetIndex >= list.Count)
                {
                    if(list.Contains(item)){list.Remove(item); list.Add(item);}
                }
                else
                {
                    list.Remove(item);
                    list.Insert(targetIndex, item);
                }
            }
            DataSource = list;
            // The assignment above rebuilt the tree, so the node for the same codec has to be
            // found again.
            SetSelectedItem(item);
        }

        private void SetSelectedItem(AudioCodecs item)
        {
            foreach (TreeNode node in treeCodes.Nodes)
            {
                // Compared with ==; if several nodes match, the last one ends up selected.
                if ((AudioCodecs)node.Tag == item)
                {
                    treeCodes.SelectedNode = node;
                }
            }
            treeCodes.Focus();
        }

        private void MoveCodecDownClick(object sender, MouseEventArgs e)
        {
            if (treeCodes.SelectedNode != null)
            {
                MoveItem(false);
            }
        }

        private void MoveCodecUpClick(object sender, MouseEventArgs e)
        {
            if (treeCodes.SelectedNode != null)
            {
                MoveItem(true);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            BindTreeControl();
        }

        private void BindTreeControl()
        {
            // Setting node.Checked below raises AfterCheck, so the flag mutes both tree handlers
            // and AfterCheck is detached. It is reattached at the end even if HookEvents was never
            // called.
            mBindingControl = true;
            treeCodes.AfterCheck -= CodecCheckChanged;
            treeCodes.Nodes.Clear();

            // Checked nodes come first, in DataSource order; codecs in DataSource that are not
            // licensed get no node but stay in the list.
            foreach (var codec in DataSource)
            {
                if (mLicencedCodecs.Contains(codec))
                {
                    var node = treeCodes.Nodes.Add(codec.TypeConverterToString());
                    node.Tag = codec;
                    node.Checked = true;
                }
            }

            // Then each licensed codec missing from DataSource is added unchecked, in licensed
            // order.
            foreach (var codec in mLicencedCodecs)
            {
                if (!DataSource.Contains(codec))
                {
                    var node = treeCodes.Nodes.Add(codec.TypeConverterToString());
                    node.Tag = codec;
                    node.Checked = false;
                }
            }
            treeCodes.AfterCheck += CodecCheckChanged;
            mBindingControl = false;
        }

        private void UpdateMember(TreeNode node)
        {
            var codec = (AudioCodecs)node.Tag;
            var list = DataSource.ToList();
            // A newly checked codec is appended, so after the rebuild it sits last among the
            // checked nodes; an unchecked codec is removed and its node moves to the unchecked
            // group.
            if (node.Checked)
            {
                if(!list.Contains(codec)){list.Add(codec);}
            }
            else if (list.Contains(codec))
            {
                list.Remove(codec);
            }
            DataSource = list;
        }

        private void CodecCheckChanged(object sender, TreeViewEventArgs args)
        {
            if (!mBindingControl)
            {
                TreeNode node = args.Node;
                UpdateMember(node);
                // node belongs to the tree as it was before the rebuild, but its Tag still
                // identifies the codec to reselect.
                SetSelectedItem((AudioCodecs)node.Tag);
            }
        }

        private void SelectedCodecChanged(object sender, TreeViewEventArgs args)
        {
            if (!mBindingControl)
            {
                int idx = treeCodes.Nodes.IndexOf(args.Node);
                bool checkstate = args.Node.Checked;
                // Checked nodes take the first positions, so with three enabled codecs Down is
                // enabled at idx 0 and 1 and Up at idx 1 and 2; an unchecked node disables both
                // buttons.
                btnCodecDown.Enabled = checkstate && (idx < mDataSource.Count - 1);
                btnCodecUp.Enabled = checkstate && (idx > 0);
            }
        }
    }
}
