namespace SummarizeForm.Properties {
    
    
    /// <summary>
    ///   The form's strongly-typed resources (SummarizeForm.Properties.Resources.resources): the one
    ///   image that FormMain reads, a blank placeholder (null).
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SummarizeForm.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static global::System.Drawing.Bitmap data_replace1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("data_replace1", resourceCulture)));
            }
        }
    }
}
