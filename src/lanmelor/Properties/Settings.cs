namespace lanmelor.Properties {
    
    internal sealed partial class Settings {
        
        // Mono saves a user setting that was only read, never set, as an empty value; setting
        // CaptureDir to what it holds keeps the capture folder after the close button saves.
        public Settings() {
            SettingsSaving += delegate { CaptureDir = CaptureDir; };
        }
    }
}
