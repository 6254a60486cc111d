using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace YourSiteExplorer.NestedDesignerHost.Base
{
    /// <summary>
    /// This is the generic form of the <see cref="NDHostBase"/> class, with a data source of the generic type
    /// </summary>
    /// <seealso cref="YourSiteExplorer.NestedDesignerHost.Base.NDHostBase" />
    [Serializable]
    public class NDHost<T> : NDHostBase
    {
        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new T DataSource
        {
            get
            {
                // A null base value yields default(T) instead of casting null, which would fail
                // when T is a value type.
                if (base.DataSource != null)
                    return (T)base.DataSource;
                else
                    return default(T);
            }
            set
            {
                // The base setter ignores null, but DisplayValue is still raised.
                base.DataSource = value;
                NotifyPropertyChanged("DisplayValue");
            }
        }

        /// <summary>
        /// Gets the display value.
        /// </summary>
        /// <value>
        /// The display value.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string DisplayValue
        {
            get
            {
                return String.Empty;
            }
        }


        #region Class Constructor

        public NDHost()
        {
        }

        #endregion Class Constructor

        public override void OnDataSourceAltered()
        {
            // The display text depends on the data source, so DisplayValue is raised after the
            // base has re-read it.
            base.OnDataSourceAltered();
            NotifyPropertyChanged("DisplayValue");
        }
    }
}
