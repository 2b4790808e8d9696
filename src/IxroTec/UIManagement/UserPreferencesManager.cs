/*
 * Holds the user's application settings, which the path constructor loads from a JSON file and
 * SavePreferencesFile writes back as a whole. The path constructor deserializes a second instance
 * and copies its properties into this one; if the file is missing or unreadable, the field
 * defaults stay. Most setters assign a property and then, unless needsSave is false, call
 * SavePreferencesFile, so several changes can be batched and saved once. The folder getters check
 * stored paths against the disk and fall back to AppPaths locations. ActiveAccessLevel and
 * DebugParametersAreEnabled are JsonIgnore and are derived from AccessLevel at load and in
 * SetActiveAccessLevel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using App.Charting;

namespace IxroTec.UIManagement
{
    public class UserPreferencesManager
    {
        private const int maxDecimalPlaces = 10;
        /// <summary>
        /// Default target for saves. It is replaced by the constructor argument only when that file
        /// exists.
        /// </summary>
        private string preferencesFilePath = AppPaths.GetUserPreferencesFilePath();
        private string lastUsedTunesFolder;
        private string lastUsedLogsFolder;
        private string lastUsedLayoutsFolder;
        private string _lastOpenedTuneFile;
        /// <summary>
        /// The layout file starts at the default layout path and the group at Logging; these are
        /// the values used when no preferences file is loaded.
        /// </summary>
        private string _lastOpenedLayoutFile = AppPaths.GetDefaultLayoutFilePath();
        private LayoutGroupKind lastOpenedLayoutGroup = LayoutGroupKind.Logging;
        private Dictionary<LayoutGroupKind, string> lastUsedTabNamesBasedOnGroups =
            new Dictionary<LayoutGroupKind, string>();
        private Dictionary<string, string> _preferedUnitDictionary = new Dictionary<string, string>();
        private int desiredUiUpdateFps = 20;
        private bool isLogFileRunningInLoop = false;
        private bool isAskingBeforeWritingEntire = true;
        private bool isAskingBeforeReadingCalibration = true;
        private bool isRecordAfterConnection = false;
        private bool isLiveTuningEnabledAfterConnection = false;
        private bool isLayoutAutoSaved = true;
        private bool doNotNotifyAboutNewTune = false;
        private UnitType defaultUnitType = UnitType.Imperial;
        private int accessLevel = 0;
        private int activeAccessLevel = 0;
        /// <summary>
        /// Session-only switch set by SetActiveAccessLevel. JsonIgnore keeps it out of the saved
        /// file.
        /// </summary>
        [JsonIgnore] public bool DebugParametersAreEnabled = false;

        /// <summary>
        /// The deserializer uses this constructor to build the temporary instance; all fields keep
        /// their initial values.
        /// </summary>
        public UserPreferencesManager()
        {
        }

        public UserPreferencesManager(string pathToPreferencesFile)
        {
            try
            {
                // When the file is absent, nothing is logged, and the instance keeps its defaults
                // and the default path.
                if (File.Exists(pathToPreferencesFile))
                {
                    preferencesFilePath = pathToPreferencesFile;
                    string jsonString = File.ReadAllText(pathToPreferencesFile);

                    // Properties missing from the JSON keep the temporary instance's field
                    // defaults, so a file without some setting still loads, with that setting at
                    // its default.
                    UserPreferencesManager preferences =
                        JsonSerializer.Deserialize<UserPreferencesManager>(jsonString,
                            JsonOptions.JsonSerializerOptionsNullIgnore)!;

                    lastOpenedTuneFile = preferences.lastOpenedTuneFile;
                    lastOpenedLayoutFile = preferences.lastOpenedLayoutFile;
                    LastUsedTabNamesBasedOnGroups = preferences.LastUsedTabNamesBasedOnGroups;
                    LastOpenedLayoutGroup = preferences.LastOpenedLayoutGroup;

                    // An explicit null in the file would otherwise leave the dictionary null, and
                    // SetPreferedUnit and GetPreferredUnit would then throw.
                    preferedUnitDictionary = preferences.preferedUnitDictionary ?? [];

                    DesiredUiUpdateFps = preferences.DesiredUiUpdateFps;
                    IsLogFileRunningInLoop = preferences.IsLogFileRunningInLoop;
                    IsAskingBeforeWritingEntire = preferences.IsAskingBeforeWritingEntire;
                    IsAskingBeforeReadingCalibration = preferences.IsAskingBeforeReadingCalibration;
                    IsRecordAfterConnection = preferences.IsRecordAfterConnection;
                    IsLiveTuningEnabledAfterConnection = preferences.IsLiveTuningEnabledAfterConnection;
                    IsLayoutAutoSaved = preferences.IsLayoutAutoSaved;
                    DoNotNotifyAboutNewTune = preferences.DoNotNotifyAboutNewTune;
                    DefaultUnitType = preferences.DefaultUnitType;
                    LastUsedLayoutsFolder = preferences.LastUsedLayoutsFolder;
                    LastUsedLogsFolder = preferences.LastUsedLogsFolder;
                    LastUsedTunesFolder = preferences.LastUsedTunesFolder;

                    AccessLevel = preferences.AccessLevel;
                    // ActiveAccessLevel is JsonIgnore, so on the temporary instance it is always
                    // 0; it is seeded from the saved AccessLevel instead.
                    ActiveAccessLevel = preferences.AccessLevel;
                }
            }
            catch (Exception e)
            {
                // Properties copied before the exception keep their loaded values, and the rest
                // stay at their defaults.
                ErrorLog.ErrorLogger.Error(e, "Failed to read/deserialize UserPreferences file");
            }
        }

        public string LastUsedTunesFolder
        {
            get => lastUsedTunesFolder;
            set => lastUsedTunesFolder = value;
        }

        public string LastUsedLogsFolder
        {
            get => lastUsedLogsFolder;
            set => lastUsedLogsFolder = value;
        }

        public string LastUsedLayoutsFolder
        {
            get => lastUsedLayoutsFolder;
            set => lastUsedLayoutsFolder = value;
        }

        public string lastOpenedTuneFile
        {
            get => _lastOpenedTuneFile;
            set => _lastOpenedTuneFile = value;
        }

        public string lastOpenedLayoutFile
        {
            get => _lastOpenedLayoutFile;
            set => _lastOpenedLayoutFile = value;
        }

        public LayoutGroupKind LastOpenedLayoutGroup
        {
            get => lastOpenedLayoutGroup;
            set => lastOpenedLayoutGroup = value;
        }

        public Dictionary<LayoutGroupKind, string> LastUsedTabNamesBasedOnGroups
        {
            get => lastUsedTabNamesBasedOnGroups;
            set => lastUsedTabNamesBasedOnGroups = value;
        }

        public Dictionary<string, string> preferedUnitDictionary
        {
            get => _preferedUnitDictionary;
            set => _preferedUnitDictionary = value;
        }

        public int DesiredUiUpdateFps
        {
            get => desiredUiUpdateFps;
            set => desiredUiUpdateFps = value;
        }

        public bool IsLogFileRunningInLoop
        {
            get => isLogFileRunningInLoop;
            set => isLogFileRunningInLoop = value;
        }

        public bool IsAskingBeforeWritingEntire
        {
            get => isAskingBeforeWritingEntire;
            set => isAskingBeforeWritingEntire = value;
        }

        public bool IsAskingBeforeReadingCalibration
        {
            get => isAskingBeforeReadingCalibration;
            set => isAskingBeforeReadingCalibration = value;
        }

        public bool IsRecordAfterConnection
        {
            get => isRecordAfterConnection;
            set => isRecordAfterConnection = value;
        }

        public bool IsLiveTuningEnabledAfterConnection
        {
            get => isLiveTuningEnabledAfterConnection;
            set => isLiveTuningEnabledAfterConnection = value;
        }

        public bool IsLayoutAutoSaved
        {
            get => isLayoutAutoSaved;
            set => isLayoutAutoSaved = value;
        }

        public bool DoNotNotifyAboutNewTune
        {
            get => doNotNotifyAboutNewTune;
            set => doNotNotifyAboutNewTune = value;
        }

        public UnitType DefaultUnitType
        {
            get => defaultUnitType;
            set => defaultUnitType = value;
        }

        /// <summary>
        /// This is the saved level. ActiveAccessLevel is the level in effect for the session and
        /// differs from it while debug parameters are enabled.
        /// </summary>
        public int AccessLevel
        {
            get => accessLevel;
            set => accessLevel = value;
        }

        [JsonIgnore]
        public int ActiveAccessLevel
        {
            get => activeAccessLevel;
            set => activeAccessLevel = value;
        }

        /// <summary>
        /// Fallback chain: a blank stored folder gives the default open/save logs path if that
        /// exists, else LogFolderPath. A stored folder that no longer exists goes straight to
        /// LogFolderPath and skips the default path, even when that path exists.
        /// </summary>
        public string GetLastUsedLogsFolder()
        {
            if (string.IsNullOrWhiteSpace(LastUsedLogsFolder))
            {
                if (Directory.Exists(AppPaths.GetDefaultOpenSaveLogsPath()))
                {
                    return AppPaths.GetDefaultOpenSaveLogsPath();
                }

                return AppPaths.LogFolderPath;
            }

            if (!Directory.Exists(LastUsedLogsFolder))
            {
                return AppPaths.LogFolderPath;
            }

            return LastUsedLogsFolder;
        }

        /// <summary>
        /// Same fallback chain as GetLastUsedLogsFolder, using the tune paths.
        /// </summary>
        public string GetLastUsedTunesFolder()
        {
            if (string.IsNullOrWhiteSpace(LastUsedTunesFolder))
            {
                if (Directory.Exists(AppPaths.GetDefaultOpenSaveTunesPath()))
                {
                    return AppPaths.GetDefaultOpenSaveTunesPath();
                }

                return AppPaths.TuneFolderPath;
            }

            if (!Directory.Exists(LastUsedTunesFolder))
            {
                return AppPaths.TuneFolderPath;
            }

            return LastUsedTunesFolder;
        }

        public string GetLastUsedLayoutsFolder()
        {
            // Directory.Exists returns false for null or blank input, so an unset, blank or
            // deleted folder all fall back to LayoutFolderPath, with no intermediate default.
            if (!Directory.Exists(LastUsedLayoutsFolder))
            {
                return AppPaths.LayoutFolderPath;
            }

            return LastUsedLayoutsFolder;
        }

        /// <summary>
        /// As with the other needsSave setters, passing false only changes memory, and a later
        /// SavePreferencesFile call saves everything at once. The value is stored with no range
        /// check.
        /// </summary>
        public void SetDesiredPerformance(int desiredFps, bool needsSave = true)
        {
            DesiredUiUpdateFps = desiredFps;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetLogRunningInLoop(bool isRunningInLoop, bool needsSave = true)
        {
            IsLogFileRunningInLoop = isRunningInLoop;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetAskingToWriteEntire(bool isAskingBeforeWritingEntire, bool needsSave = true)
        {
            IsAskingBeforeWritingEntire = isAskingBeforeWritingEntire;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetAskingToReadCalibration(bool isAskingBeforeReadingCalibration, bool needsSave = true)
        {
            IsAskingBeforeReadingCalibration = isAskingBeforeReadingCalibration;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetRecordAfterConnection(bool isRecordAfterConnection, bool needsSave = true)
        {
            IsRecordAfterConnection = isRecordAfterConnection;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetLiveTuningAfterConnection(bool isLiveTuningEnabledAfterConnection, bool needsSave = true)
        {
            IsLiveTuningEnabledAfterConnection = isLiveTuningEnabledAfterConnection;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetDefaultUnitType(UnitType defaultUnitType, bool needsSave = true)
        {
            DefaultUnitType = defaultUnitType;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetAccessLevel(int accessLevel, bool needsSave = true)
        {
            AccessLevel = accessLevel;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetLastOpenedLayoutGroup(LayoutGroupKind lastOpenedLayoutGroup, bool needsSave = true)
        {
            LastOpenedLayoutGroup = lastOpenedLayoutGroup;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetLastOpenedLayoutTabNameBasedOnGroup(LayoutGroupKind tabGroup, string tabName,
            bool needsSave = true)
        {
            // Indexer assignment adds the group or replaces its tab name, so each group keeps
            // exactly one last-used tab.
            LastUsedTabNamesBasedOnGroups[tabGroup] = tabName;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        public void SetAutoSaveLayout(bool isLayoutAutoSaved, bool needsSave = true)
        {
            IsLayoutAutoSaved = isLayoutAutoSaved;

            if (needsSave)
            {
                SavePreferencesFile();
            }
        }

        /// <summary>
        /// Writes every public property not marked JsonIgnore and replaces the whole file. It runs
        /// on the caller's thread, unlike the dispatcher-based save in the layout parameters
        /// manager. It returns false after reporting any failure, and the setters that call it
        /// ignore the result.
        /// </summary>
        public bool SavePreferencesFile()
        {
            try
            {
                string jsonString =
                    JsonSerializer.Serialize(this, JsonOptions.JsonSerializerOptionsNullIgnore);
                File.WriteAllText(preferencesFilePath, jsonString);
                return true;
            }
            catch (Exception e)
            {
                ErrorLog.ErrorLogger.Report(e, "Failed to serialize UserPreferences object to file");
            }

            return false;
        }

        public void SetPreferedUnit(string parameterName, string preferedUnit)
        {
            // The key is checked because Add throws on an existing key. Either branch ends with
            // the key mapped to the new unit, and the file is then saved every time.
            if (preferedUnitDictionary.ContainsKey(parameterName))
            {
                preferedUnitDictionary[parameterName] = preferedUnit;
            }
            else
            {
                preferedUnitDictionary.Add(parameterName, preferedUnit);
            }

            SavePreferencesFile();
        }

        public void SetTuneFilePath(string path)
        {
            // Null or empty input is stored as string.Empty, so after this call the stored tune
            // file is never null.
            lastOpenedTuneFile = !string.IsNullOrEmpty(path) ? path : string.Empty;
            SavePreferencesFile();
        }

        public void SetLastUsedTunesFolder(string path)
        {
            // Stored as given; whether the folder exists is checked only when
            // GetLastUsedTunesFolder reads it.
            LastUsedTunesFolder = path;
            SavePreferencesFile();
        }

        public void SetLastUsedLogsFolder(string path)
        {
            LastUsedLogsFolder = path;
            SavePreferencesFile();
        }

        public void SetLastUsedLayoutsFolder(string path)
        {
            LastUsedLayoutsFolder = path;
            SavePreferencesFile();
        }

        public void SetLayoutFilePath(string path)
        {
            lastOpenedLayoutFile = path;
            SavePreferencesFile();
        }

        public void SetDoNotNotifyAboutNewTune(bool doNotNotifyAboutNewTune)
        {
            DoNotNotifyAboutNewTune = doNotNotifyAboutNewTune;
            SavePreferencesFile();
        }

        public string? GetPreferredUnit(string parameterName)
        {
            // Returns null rather than throwing when the parameter has no preferred unit, so
            // callers must supply their own default.
            if (preferedUnitDictionary.ContainsKey(parameterName))
            {
                return preferedUnitDictionary[parameterName];
            }

            return null; // Return null if the parameter is not found
        }

        /// <summary>
        /// Debug mode forces the active level to 2, whatever AccessLevel holds; turning it off
        /// restores the saved level. Nothing is saved, because both changed members are JsonIgnore.
        /// Example: with AccessLevel 0, turning debug on gives 2, and turning it off gives 0 again.
        /// </summary>
        public void SetActiveAccessLevel(bool debugParametersAreEnabled)
        {
            DebugParametersAreEnabled = debugParametersAreEnabled;
            if (DebugParametersAreEnabled)
            {
                ActiveAccessLevel = 2;
            }
            else
            {
                ActiveAccessLevel = AccessLevel;
            }

            // Runs the dashboard's access-level check with a null argument once the level has
            // changed.
            MainWindow2.GetDashboard().CheckParametersMaxAccessLevelCondition(null);
        }
    }
}
