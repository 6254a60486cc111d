namespace jaltaRen.WinForm_Applications.ClientShell.Properties {
    
    // The client shell's settings that its code reads (App.config applicationSettings section
    // "jaltaRen.WinForm_Applications.ClientShell.Properties.Settings"); Settings.Designer.cs holds
    // the rest of the class.
    internal sealed partial class Settings {
        
        /// <summary>Culture name for the UI; empty uses the last login culture.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string uiSettingOverride {
            get {
                return ((string)(this["uiSettingOverride"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan AlarmRefreshFrequency {
            get {
                return ((global::System.TimeSpan)(this["AlarmRefreshFrequency"]));
            }
        }
        
        /// <summary>Seconds; empty or not a number uses the command's own default.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AsyncCommandWithResultTimeout {
            get {
                return ((string)(this["AsyncCommandWithResultTimeout"]));
            }
        }
        
        /// <summary>Seconds; empty or not a number uses the command's own default.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string JoinLeaveGroupTimeout {
            get {
                return ((string)(this["JoinLeaveGroupTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InspectorsToolBaseDir {
            get {
                return ((string)(this["InspectorsToolBaseDir"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ForecastingToolBaseDir {
            get {
                return ((string)(this["ForecastingToolBaseDir"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseCccChatOnly {
            get {
                return ((bool)(this["UseCccChatOnly"]));
            }
        }
        
        /// <summary>Seconds the softphone waits for each media server (SRC) to connect.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
        public string WaitForMiaudioTimeoutSRC {
            get {
                return ((string)(this["WaitForMiaudioTimeoutSRC"]));
            }
        }
        
        /// <summary>Seconds the softphone waits for the PBX to connect.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public string WaitForMiaudioTimeoutPBX {
            get {
                return ((string)(this["WaitForMiaudioTimeoutPBX"]));
            }
        }
        
        /// <summary>Milliseconds a dial pad button must wait before the next click counts.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public string DialPadButtonDelayMS {
            get {
                return ((string)(this["DialPadButtonDelayMS"]));
            }
        }
        
        /// <summary>Milliseconds between two frames of the tray icon's animation; empty or not a number gives 1000, less than 200 gives 200.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TrayIconRefreshIntervalMilliseconds {
            get {
                return ((string)(this["TrayIconRefreshIntervalMilliseconds"]));
            }
        }
        
        /// <summary>The card mask's hatch style (a HatchStyle number); not set keeps the small checker board.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string PatternType {
            get {
                return ((string)(this["PatternType"]));
            }
        }
        
        /// <summary>The card mask's colour name; not set keeps light grey.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string PatternColor {
            get {
                return ((string)(this["PatternColor"]));
            }
        }
        
        /// <summary>Rows of a visual queue grid whose alarms and timers one tick (a second) refreshes (a judgement: no file gives the number).</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int MaxAlarmsProcessedPerSecond {
            get {
                return ((int)(this["MaxAlarmsProcessedPerSecond"]));
            }
        }
        
        /// <summary>Seconds the visual queue waits for the agents' states before it offers the available agents; empty, not a number or not positive sends at once, without waiting.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FindAgentStatesTimeout {
            get {
                return ((string)(this["FindAgentStatesTimeout"]));
            }
        }
        
        /// <summary>"True" lets a second client start a softphone on this machine (MiniPhoneView's single-instance check).</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public string canRunMultipleSoftphone {
            get {
                return ((string)(this["canRunMultipleSoftphone"]));
            }
        }
        
        /// <summary>The call details a web screen pop needs before it opens, separated by commas, pipes or spaces; empty: none.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WebPopRequires {
            get {
                return ((string)(this["WebPopRequires"]));
            }
        }
    }
}
