using System;
using ScriptPortal.Vegas;

namespace Excalibur
{
    // Values shared by the dock and every tool form: the host, the settings file, and per tool the parameter group last shown.
    public static class SharedVars
    {
        /// <summary>
        /// ConvertMarkers reads the project through this field and not through its own Vegas field,
        /// so this must be assigned before that call.
        /// </summary>
        public static Vegas Vegas;
        public static string ScriptFile;
        public static string QuickLabel;
        public static string Multicam;
        public static string Audio;
        public static string Timeline;
        public static string RepairMaint;
        public static string VideoEffects;
        public static string Asset;
        public static string Eventtools;
        public static string Properties;
        public static string Velocity;
    }
}
