/*
 * Wraps a designer verb so that UI bindings can follow it. Each state setter raises
 * PropertyChanged after writing the base value. An optional rule delegate lets a definition
 * recompute the verb's state against a host. NDHDBase.Update_Verbs walks its verb list and calls
 * ApplyRule on every verb whose CommandID Guid matches the requested group.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost.Base
{
    /// <summary>
    /// Extension of DesignerVerb that allows for hooks into UI updating and a transaction log
    /// </summary>
    public class NestedDesignerVerb : System.ComponentModel.Design.DesignerVerb, INotifyPropertyChanged
    {
        /// <summary>
        /// Image shown with the verb; the constructor assigns this field directly without raising
        /// PropertyChanged, and only the property setter notifies.
        /// </summary>
        private System.Drawing.Image m_Image;

        public System.Drawing.Image Image
        {
            get { return m_Image; }
            set { m_Image = value; NotifyPropertyChanged("Image"); }
        }

        /// <summary>
        /// Optional rule; it stays null when the five-argument constructor is used, and then
        /// ApplyRule does nothing.
        /// </summary>
        private System.Action<NestedDesignerVerb, INestedDesignerHost> f_VerbRule;
        public System.Action<NestedDesignerVerb, INestedDesignerHost> VerbRule{ get { return f_VerbRule; } }

        /// <summary>
        /// Host captured at construction and read-only; ApplyRule passes the host it is given to
        /// the rule, not this one.
        /// </summary>
        private YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost m_Host;
        public YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost Host { get { return m_Host; } }


        /// <summary>
        /// The four state overrides write the base value first and then notify, so a handler
        /// reading the property sees the new value; notification fires even when the value did not
        /// change.
        /// </summary>
        public override bool Checked
        {
            get
            {
                return base.Checked;
            }

            set
            {
                base.Checked = value;   
                NotifyPropertyChanged("Checked");
            }
        }
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                NotifyPropertyChanged("Enabled");
            }
        }
        public override bool Supported
        {
            get
            {
                return base.Supported;
            }
            set
            {
                base.Supported = value;
                NotifyPropertyChanged("Supported");
            }
        }
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                NotifyPropertyChanged("Visible");
            }
        }
        /// <summary>
        /// extends the DesignerVerb object with a new Image property, stores host and allows for a return of the processed object
        /// </summary>
        public NestedDesignerVerb(YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost host, string text, System.Drawing.Image image, EventHandler handler, CommandID id):base(text, handler, id)
        {
            m_Host = host;
            m_Image = image;
            
        }

        /// <summary>
        /// Chains to the five-argument constructor for host, text, image, handler and command ID,
        /// then attaches the rule.
        /// </summary>
        public NestedDesignerVerb(YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost host, string text, System.Drawing.Image image, EventHandler handler, CommandID id, System.Action<NestedDesignerVerb, INestedDesignerHost> rule)
            :this(host, text, image, handler, id)
        {
            f_VerbRule = rule;
        }

        /// <summary>
        /// Hands itself and the given host to the rule, so the rule can set Enabled, Visible and
        /// the like, each of which raises PropertyChanged.
        /// </summary>
        public void ApplyRule(YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost host)
        {
           if(f_VerbRule != null)
           {
               f_VerbRule.Invoke(this, host);
           }
        }

        //INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            // Checks for subscribers first, since invoking the event with none attached would
            // throw on the null delegate.
            if (PropertyChanged != null)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(info));

            }
        }
    }
}
