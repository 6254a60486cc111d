namespace BAL.DataAnalysis.UnitTests.Properties {
    internal partial class Resources {
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting32 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting32", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting33 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting33", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting34 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting34", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting35 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting35", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting36 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting36", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting37 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting37", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting38 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting38", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting39 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting39", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting4 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting4", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting40 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting40", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting41 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting41", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting42 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting42", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting43 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting43", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting44 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting44", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting45 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting45", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting46 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting46", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting47 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting47", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting48 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting48", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting49 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting49", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting5 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting5", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting50 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting50", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting51 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting51", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting52 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting52", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting53 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting53", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting54 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting54", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting55 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting55", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting56 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting56", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting57 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting57", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting58 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting58", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting59 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting59", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting6 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting6", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting60 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting60", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting61 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting61", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting62 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting62", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting63 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting63", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting64 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting64", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting65 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting65", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting66 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting66", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting67 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting67", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting68 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting68", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting69 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting69", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting7 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting7", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting70 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting70", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting71 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting71", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting72 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting72", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting73 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting73", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting74 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting74", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting75 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting75", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting76 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting76", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting77 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting77", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting8 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting8", resourceCulture);
            }
        }
        
        internal static string SIP_ACDSupTransToQ2_DataCrediting9 {
            get {
                return ResourceManager.GetString("SIP_ACDSupTransToQ2_DataCrediting9", resourceCulture);
            }
        }
    }
}
