namespace Resources {
    
    /// <summary>
    /// The header of the strongly-typed resource class whose properties stand in the
    /// ZENVAFENWebstrings files beside it: the cached ResourceManager for the embedded
    /// Resources.ZENVAFENWebstrings resources and the culture override.
    /// </summary>
    public partial class ZENVAFENWebstrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ZENVAFENWebstrings() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.ZENVAFENWebstrings", typeof(ZENVAFENWebstrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
