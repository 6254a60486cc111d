namespace jaltaRen.Forecasting {
    /// <summary>
    ///   Messages の検索など、型指定されたリソースを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスによって ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jaltaRen.Forecasting.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Exclude に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Exclude {
            get {
                return ResourceManager.GetString("Exclude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   every に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgEvery {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgEvery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   F に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgF {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   M に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgM {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   on に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgOn {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sa に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgSa {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgSa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Su に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgSu {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgSu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Th に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgTh {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgTh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   to に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgTo {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tu に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgTu {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgTu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   W に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgW {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   week に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ForecastingTimeSpanMsgWeek {
            get {
                return ResourceManager.GetString("ForecastingTimeSpanMsgWeek", resourceCulture);
            }
        }
    }
}
