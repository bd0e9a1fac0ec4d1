namespace Skintool.Properties {
    
    
    public class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings m_Value;
        
        private static object m_SyncObject = new object();
        
        public static Settings Value {
            get {
                if ((Settings.m_Value == null)) {
                    System.Threading.Monitor.Enter(Settings.m_SyncObject);
                    try {
                        if ((Settings.m_Value == null)) {
                            Settings.m_Value = new Settings();
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(Settings.m_SyncObject);
                    }
                }
                return Settings.m_Value;
            }
        }
        
        public Settings() {
        }
    }
}
