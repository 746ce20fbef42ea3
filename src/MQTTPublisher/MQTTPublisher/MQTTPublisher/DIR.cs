/*
 * Collects folder names and relative paths as string fields, with per-game locations nested in
 * GAMES, so path-building code can share one spelling of each. The const members are fixed at
 * compile time and copied into callers. The static string fields are computed once, when DIR is
 * first used, from the PUBLIC environment variable or the application's base directory, and they
 * can be reassigned at run time. All separators are Windows backslashes, and callers join these
 * values to roots themselves, so whether a value starts or ends with a backslash decides how it
 * must be joined.
 */
namespace MqttPublisher
{
    /// <summary>
    /// Folder structure of the files
    /// </summary>
    public struct DIR
    {
        /// <summary>
        /// These are bare folder names with no separator on either side, so they must be joined
        /// with a separator, for example through Path.Combine.
        /// </summary>
        public const string IMAGEFOLDER = "image";
        public const string STEAMAPPSFOLDER = @"SteamApps";
        public const string DLLFOLDER = @"dll";
        public const string BACKGROUNDFOLDER = @"background";
        public const string PLUGIN = "plugin";
        /// <summary>
        /// The wheel image folders end in a backslash, so a file name can be added by plain
        /// concatenation; for example, WHEELRIMFOLDER + "x.png" gives image\WheelDevice\Rim\x.png.
        /// </summary>
        public const string WHEELBASEFOLDER = @"image\WheelDevice\Base\";
        public const string OLDWHEELBASEFOLDER = @"image\WheelDevice\Base\OldFrontView\";
        public const string WHEELRIMFOLDER = @"image\WheelDevice\Rim\";
        public const string WHEELPEDALFOLDER = @"image\WheelDevice\Pedal\";
        public const string WHEELSHIFTERFOLDER = @"image\WheelDevice\Shifter\";
        public const string WHEELHANDBRAKEFOLDER = @"image\WheelDevice\Handbrake\";
        public const string RECOMMENDEDPROFILES = @"recommendedProfiles\";
        public const string GAMEICONSFOLDER = @"image\GameIcons\";


        /// <summary>
        /// GetEnvironmentVariable returns null when PUBLIC is not set, and concatenating null with
        /// a string yields the suffix alone. These paths then begin at the root of the current
        /// drive instead of failing, and DOCUMENTSFOLDER is itself null.
        /// </summary>
        public static string COMPRESSEDFOLDER = Environment.GetEnvironmentVariable("PUBLIC") + @"\Fanatec Logs\Compressed";
        public static string LOGFOLDER = Environment.GetEnvironmentVariable("PUBLIC") + @"\Fanatec Logs";
        public static string EVENTSCRAPERFOLDER = "EventViewerScraper";
        /// <summary>
        /// BaseDirectory normally ends with a separator, which is why xml is appended without one.
        /// </summary>
        public static string INSTALLATIONXMLFOLDER = AppDomain.CurrentDomain.BaseDirectory + @"xml";
        public static string APPDATAXMLFOLDER = Environment.GetEnvironmentVariable("PUBLIC") + @"\OneJalnerio\xml";
        public static string DOCUMENTSFOLDER = Environment.GetEnvironmentVariable("PUBLIC");
        public static string UPDATEFOLDER = Environment.GetEnvironmentVariable("PUBLIC") + @"\OneJalnerio\Update";
        public static string APPDATASETTINGSFOLDER = Environment.GetEnvironmentVariable("PUBLIC") + @"\OneJalnerio\settings";


        /// <summary>
        /// Folder structure of the games
        /// </summary>
        public struct GAMES
        {
            /// <summary>
            /// These per-game locations are relative to a root chosen by the caller; many start
            /// under My Games, and none of them ends in a separator.
            /// </summary>
            public const string ACSETTINGSFOLDER = @"Assetto Corsa Competizione\Config";
            public const string ACCSETTINGSFOLDER = @"Assetto Corsa Competizione\Config";
            public const string ACESETTINGSFOLDER = @"Assetto Corsa EVO\Config";
            public const string AUTOMOBILISTAPLUGINFOLDER = @"plugins";
            public const string AUTOMOBILISTAUSERDATAFOLDER = @"Automobilista\userdata";
            public const string AUTOMOBILISTASETTINGSFOLDER = @"settings";
            public const string DIRTRALLYSETTINGSFOLDER = @"My Games\Dirt Rally\hardwaresettings";
            public const string DIRTRALLY2SETTINGSFOLDER = @"My Games\DiRT Rally 2.0\hardwaresettings";
            public const string F12014SETTINGSFOLDER = @"My Games\F1 2014\hardwaresettings";
            public const string F12015SETTINGSFOLDER = @"My Games\F1 2015\hardwaresettings";
            public const string F12016SETTINGSFOLDER = @"My Games\F1 2016\hardwaresettings";
            public const string F12017SETTINGSFOLDER = @"My Games\F1 2017\hardwaresettings";
            public const string F12018SETTINGSFOLDER = @"My Games\F1 2018\hardwaresettings";
            public const string F12019SETTINGSFOLDER = @"My Games\F1 2019\hardwaresettings";
            public const string F12020SETTINGSFOLDER = @"My Games\F1 2020\hardwaresettings";
            public const string F12021SETTINGSFOLDER = @"My Games\F1 2021\hardwaresettings";
            public const string F12022SETTINGSFOLDER = @"My Games\F1 22\hardwaresettings";
            public const string F12023SETTINGSFOLDER = @"My Games\F1 23\hardwaresettings";
            public const string F12024SETTINGSFOLDER = @"My Games\F1 24\hardwaresettings";
            public const string F12025SETTINGSFOLDER = @"My Games\F1 25\hardwaresettings";
            public const string F12025BETASETTINGSFOLDER = @"My Games\F1 25 Beta\hardwaresettings";
            public const string RRRESETTINGSFOLDER = @"My Games\SimBin\RaceRoom Racing Experience\UserData\ControlSet";
            public const string RFACTORPLUGINFOLDER = @"plugins";
            public const string RFACTOR2PLUGINFOLDER = @"Bin32\plugins";
            public const string RFACTOR2PLUGIN64FOLDER = @"Bin64\plugins";
            public const string GRID2019SETTINGSFOLDER = @"My Games\GRID (2019)\hardwaresettings";
            public const string WRCGENERATIONSSETTINGSFOLDER = @"My Games\WRCG";
            public const string WRC23SETTINGSFOLDER = @"My Games\WRC\telemetry";
            /// <summary>
            /// Unlike the other plugin folders, this value begins with a backslash, so it fits
            /// direct concatenation onto a path with no trailing separator; Path.Combine would
            /// treat it as rooted and drop the first part.
            /// </summary>
            public const string LMUPLUGINFOLDER = @"\plugins";
            public const string GRIDSETTINGSFOLDER = @"My Games\GRID Autosport\hardwaresettings";
        }
    }
}
