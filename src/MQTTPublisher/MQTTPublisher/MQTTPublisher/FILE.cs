/*
 * Holds the file names the program reads, writes or launches as string fields in one struct: logs,
 * car lists, profile car lists, settings XML, DLLs and per-game config files. Most are const and
 * compiled into callers, while DXDIAG, FOLDER_LOGFILE and EVENTSCRAPER are static fields that can
 * be changed at run time. Values are either bare names to be joined with a folder, or, where they
 * begin with a backslash, fragments to be appended directly to a folder path.
 */
namespace MqttPublisher
{
    /// <summary>
    /// String constants for File names
    /// </summary>
    public struct FILE
    {
        public const string LOGFILENAME = @"FLControl.log";
        /// <summary>
        /// LOGFILE carries its own folder and a leading backslash, while LOGFILENAME is the bare
        /// name of the same file.
        /// </summary>
        public const string LOGFILE = @"\OneJalnerio Logs\FLControl.log";

        public static string DXDIAG = @"DxDiag.exe";
        /// <summary>
        /// This is a folder fragment rather than a file name; it equals the tail of
        /// DIR.COMPRESSEDFOLDER without the PUBLIC prefix, so it must be appended to a root the
        /// caller supplies.
        /// </summary>
        public static string FOLDER_LOGFILE = @"\Fanatec Logs\Compressed";
        public static string EVENTSCRAPER = @"CollectJalnerioEvents.bat";
        public const string CUSTOMGAMEXML = "CustomGameConfig.xml";
        public const string CARSLIST_AC = "CarsList_AC.xml";
        public const string CARSLIST_ACC = "CarsList_ACC.xml";
        public const string CARSLIST_AMS2 = "CarsList_AMS2.xml";
        public const string CARSLIST_F12021 = "CarsList_F1_2021.xml";
        public const string CARSLIST_F122 = "CarsList_F1_22.xml";
        public const string CARSLIST_F123 = "CarsList_F1_23.xml";
        public const string CARSLIST_iRacing = "CarsList_iRacing.xml";
        public const string CARSLIST_pCars2 = "CarsList_pCars2.xml";
        public const string CARSLIST_R3E = "CarsList_R3E.xml";
        public const string CARSLIST_rF2 = "CarsList_rF2.xml";
        public const string CARSLIST_LMU = "CarsList_LMU.xml";
        public const string CARSLIST_WRC23 = "CarsList_WRC_23.xml";
        public const string CARSLIST_FM = "CarsList_FM.xml";
        /// <summary>
        /// Only five games have a _CUSTOM car list next to their base list: AC, AMS2, pCars2, rF2
        /// and LMU.
        /// </summary>
        public const string CARSLIST_AC_CUSTOM = "CarsList_AC_Custom.xml";
        public const string CARSLIST_AMS2_CUSTOM = "CarsList_AMS2_Custom.xml";
        public const string CARSLIST_pCars2_CUSTOM = "CarsList_pCars2_Custom.xml";
        public const string CARSLIST_rF2_CUSTOM = "CarsList_rF2_Custom.xml";
        public const string CARSLIST_LMU_CUSTOM = "CarsList_LMU_Custom.xml";
        /// <summary>
        /// Each of the thirteen base car lists above has a matching profile car list with the same
        /// game suffix.
        /// </summary>
        public const string PROFILECARSLIST_AC = "ProfileCarsList_AC.xml";
        public const string PROFILECARSLIST_ACC = "ProfileCarsList_ACC.xml";
        public const string PROFILECARSLIST_AMS2 = "ProfileCarsList_AMS2.xml";
        public const string PROFILECARSLIST_F12021 = "ProfileCarsList_F1_2021.xml";
        public const string PROFILECARSLIST_F122 = "ProfileCarsList_F1_22.xml";
        public const string PROFILECARSLIST_F123 = "ProfileCarsList_F1_23.xml";
        public const string PROFILECARSLIST_iRacing = "ProfileCarsList_iRacing.xml";
        public const string PROFILECARSLIST_pCars2 = "ProfileCarsList_pCars2.xml";
        public const string PROFILECARSLIST_R3E = "ProfileCarsList_R3E.xml";
        public const string PROFILECARSLIST_rF2 = "ProfileCarsList_rF2.xml";
        public const string PROFILECARSLIST_LMU = "ProfileCarsList_LMU.xml";
        public const string PROFILECARSLIST_WRC23 = "ProfileCarsList_WRC_23.xml";
        public const string PROFILECARSLIST_FM = "ProfileCarsList_FM.xml";
        public const string CURRENTSETTINGS = "CurrentSettings.xml";
        /// <summary>
        /// This is a version string kept among the file names, not a file name itself.
        /// </summary>
        public const string SETTINGSPROFILEVERSION = "4.6";
        public const string CONFIGXML = "Configuration.xml";
        public const string ENDORJALNERIOLOGGERDLL = "WelmeniaJalnerioLogger.dll";
        public const string ENDORJALNERIOSDKDLL = "WelmeniaJalnerioSdkLibAdaptor.dll";
        public const string GAMEEXTRACTORDLL = "GameTelemetryExtractor.dll";
        public const string RFACTOR2PLUGINDLL = "PodiumrFactor2Plugin.dll";
        public const string RFACTOR2PLUGIN64DLL = "PodiumrFactor2Plugin64.dll";
        public const string RFACTORPLUGINDLL = "PodiumrFactorPlugin.dll";
        public const string LMUPLUGIN64DLL = "PodiumrFactor2Plugin64.dll";
        public const string CODEMASTERSETTINGSXML = "hardware_settings_config.xml";
        /// <summary>
        /// These per-game config names begin with a backslash so they can be appended straight onto
        /// a game folder path, whereas the two WRC23 names below are bare names to be joined with a
        /// separator.
        /// </summary>
        public const string ASSETTOCORSAINI = @"\system\cfg\jalnerio.ini";
        public const string AUTOMOBILISTAINI = @"\Controller.ini";
        public const string WRCGENERATIONSCFG = @"\UserSettings.cfg";
        public const string WRC23CFG = "Config.json";
        public const string WRC23FANALAB_JSON = "wrc_fanalab.json";
    }
}
