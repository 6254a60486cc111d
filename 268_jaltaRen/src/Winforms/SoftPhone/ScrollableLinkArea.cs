/*
 * Shows text with embedded <a href="..."> elements as a scrollable LinkLabel whose linked spans
 * raise LinkClicked with their href. Setting Text runs renderLinkText, which parses the value as
 * an XML fragment, flattens it to plain text and records a (start, length, href) range for each
 * anchor. It then replaces the label's text and link ranges. Only after that does it store the raw
 * markup in base.Text, so a value that fails to parse leaves the previous text and links in place.
 * Clicks on the inner LinkLabel are re-raised from this control with the href and the mouse
 * button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace jaltaRen.WinForms.SoftPhone
{
    public class ScrollableLinkArea : UserControl
    {
        private IContainer components;
        private LinkLabel linkArea;

        public event EventHandler<ScrollableLinkAreaLinkClickedEventArgs> LinkClicked;

        public ScrollableLinkArea()
        {
            InitializeComponent();
            // Renders the designer-default Text so the label and its links start out in step with
            // the stored markup.
            renderLinkText(this.Text);
        }

        [Localizable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                try
                {
                    renderLinkText(value);
                }
                catch (XmlException xmlException)
                {
                    // An XmlException from malformed markup is rethrown as an ArgumentException.
                    throw new ArgumentException("Text must be a well formed XML fragment", xmlException);
                }
            }
        }

        private void renderLinkText(string value)
        {
            int intIndex = 0;
            StringBuilder bldStrippedText = new StringBuilder();

            List<KeyValuePair<Point, string>> lstLinks = new List<KeyValuePair<Point, string>>();

            // The wrapper element lets a fragment with several top-level nodes, or plain text with
            // no markup, parse as one document.
            using (StringReader sreValue = new StringReader(string.Format("<content>{0}</content>", value)))
            {
                // XmlSpace.Preserve keeps whitespace-only nodes, so spaces between words and
                // anchors survive into the stripped text.
                XPathDocument docPath = new XPathDocument(XmlReader.Create(sreValue), XmlSpace.Preserve);
                XPathNavigator pathNagivator = docPath.CreateNavigator();

                // Moves from the document root to the wrapper element.
                pathNagivator.MoveToFirstChild();

                // An empty value has no children, so the label ends up empty with no links.
                if (pathNagivator.HasChildren)
                {
                    pathNagivator.MoveToFirstChild();
                    do
                    {
                        switch (pathNagivator.NodeType)
                        {
                            case XPathNodeType.Element:
                                // The match ignores case, so <a> and <A> both count. Any other
                                // element is skipped and its text is dropped.
                                if (pathNagivator.Name.ToUpper() == "A")
                                {
                                    bldStrippedText.Append(pathNagivator.Value);
                                    // The Point holds (start, length), not coordinates. For "Call
                                    // <a href="x">Bob</a>" the stripped text is "Call Bob" and the
                                    // link is (5, 3) with data "x". An anchor without href gets an
                                    // empty string.
                                    lstLinks.Add(new KeyValuePair<Point, string>(new Point(intIndex, pathNagivator.Value.Length), pathNagivator.GetAttribute("href", string.Empty)));
                                    intIndex += pathNagivator.Value.Length;
                                }
                                break;
                            case XPathNodeType.Text:
                            case XPathNodeType.Whitespace:
                            case XPathNodeType.SignificantWhitespace:
                                bldStrippedText.Append(pathNagivator.Value);
                                intIndex += pathNagivator.Value.Length;
                                break;
                        }
                    }
                    while (pathNagivator.MoveToNext());
                }
            }

            linkArea.Text = bldStrippedText.ToString();
            // Links from the previous value are removed before the new ranges are added.
            linkArea.Links.Clear();

            foreach (KeyValuePair<Point, string> kvpLink in lstLinks)
            {
                linkArea.Links.Add(kvpLink.Key.X, kvpLink.Key.Y, kvpLink.Value);
            }

            // The raw markup, not the stripped text, is what the Text getter returns.
            base.Text = value;
        }

        private void linkArea_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData holds the href string stored by renderLinkText.
            OnLinkClicked(new ScrollableLinkAreaLinkClickedEventArgs(e.Link.LinkData.ToString(), e.Button));
        }

        protected void OnLinkClicked(ScrollableLinkAreaLinkClickedEventArgs e)
        {
            if (this.LinkClicked != null)
            {
                this.LinkClicked(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The auto-sized label grows with its text inside an AutoScroll control, so text longer
        /// than the control brings up scrollbars.
        /// </summary>
        private void InitializeComponent()
        {
            this.linkArea = new LinkLabel();
            this.SuspendLayout();
            // 
            // linkArea
            // 
            this.linkArea.AutoSize = true;
            this.linkArea.Location = new Point(0, 0);
            this.linkArea.Name = "linkArea";
            this.linkArea.Size = new Size(0, 13);
            this.linkArea.TabIndex = 0;
            this.linkArea.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkArea_LinkClicked);
            // 
            // ScrollableLinkArea
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.linkArea);
            this.Name = "ScrollableLinkArea";
            this.Size = new Size(120, 34);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Carries the clicked link's href and the mouse button that clicked it.
        /// </summary>
        public class ScrollableLinkAreaLinkClickedEventArgs : EventArgs
        {
            private string m_strLinkData;
            private MouseButtons m_mousButton;

            public ScrollableLinkAreaLinkClickedEventArgs(string strLinkData, MouseButtons button)
            {
                m_strLinkData = strLinkData;
                m_mousButton = button;
            }

            public MouseButtons Button
            {
                get
                {
                    return m_mousButton;
                }
            }

            public string LinkData
            {
                get
                {
                    return m_strLinkData;
                }
            }
        }
    }

}
