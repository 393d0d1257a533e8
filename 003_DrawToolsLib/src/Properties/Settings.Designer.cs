namespace DrawToolsLib.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".ConvertBack function is not supported")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string ConvertBackNotSupported {
            get {
                return ((string)(this[global::A.FD.B(9796)]));
            }
            set {
                this[global::A.FD.B(9796)] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Unknown exception")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string UnknownException {
            get {
                return ((string)(this[global::A.FD.B(9843)]));
            }
            set {
                this[global::A.FD.B(9843)] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("??")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string UnknownText {
            get {
                return ((string)(this[global::A.FD.B(9876)]));
            }
            set {
                this[global::A.FD.B(9876)] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tahoma")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string DefaultFontFamily {
            get {
                return ((string)(this[global::A.FD.B(9899)]));
            }
            set {
                this[global::A.FD.B(9899)] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("XML file doesn\'t contain required information")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string NoInfoInXMLFile {
            get {
                return ((string)(this[global::A.FD.B(9934)]));
            }
            set {
                this[global::A.FD.B(9934)] = value;
            }
        }
    }
}
