/*
 * Keeps per-tab layout parameters in a dictionary keyed by group, tab, parameter type name and
 * parameter name, and saves them to disk as a JSON list. Loading reads the file into the list and
 * then builds the dictionary from it. After that, lookups and edits go only through the
 * dictionary. Saving first rebuilds the list from the dictionary and then writes the JSON on the
 * WPF dispatcher, so between saves the list can lag the dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;
using App.Charting;

namespace IxroTec.UIManagement
{
    public class PredefinedLayoutParametersManager
    {
        private string predefinedLayoutParametersConfigFilePath =
            AppPaths.GetPredefinedLayoutParametersConfigFilePath();

        private List<TabParameterEntry>
            _predefinedLayoutTabsParametersConfig =
                new List<TabParameterEntry>();

        /// <summary>
        /// Private, so the serializer never writes it. It holds the live values and is turned back
        /// into the list by SyncListFromCachedPredefinedLayoutTabsParametersConfig.
        /// </summary>
        private Dictionary<ParameterKey, LayoutParameter>
            _cachedPredefinedLayoutTabsParametersConfig =
                new Dictionary<ParameterKey, LayoutParameter>();

        /// <summary>
        /// The deserializer uses this constructor for its temporary instance; it keeps the default
        /// path and an empty list.
        /// </summary>
        public PredefinedLayoutParametersManager()
        {
        }

        public PredefinedLayoutParametersManager(string pathToConfigFile)
        {
            try
            {
                // If the file is missing, the default path and the empty collections stay as they
                // are. The path is switched only when the file exists, so later saves go back to
                // the file that was read.
                if (File.Exists(pathToConfigFile))
                {
                    predefinedLayoutParametersConfigFilePath = pathToConfigFile;
                    string jsonString = File.ReadAllText(pathToConfigFile);

                    // Deserializes into a throwaway instance of this same class and copies only
                    // its list over. Any failure here or in the cache build is logged and leaves
                    // whatever had already been set.
                    PredefinedLayoutParametersManager preferences =
                        JsonSerializer.Deserialize<PredefinedLayoutParametersManager>(jsonString,
                            JsonOptions.JsonSerializerOptionsNullIgnore)!;

                    PredefinedLayoutTabsParametersConfig = preferences.PredefinedLayoutTabsParametersConfig;
                    BuildPredefinedLayoutTabsParametersConfigCache();
                }
            }
            catch (Exception e)
            {
                ErrorLog.ErrorLogger.Error(e, "Failed to read/deserialize predefined layout parameters configuration file");
            }
        }

        public List<TabParameterEntry>
            PredefinedLayoutTabsParametersConfig
        {
            get => _predefinedLayoutTabsParametersConfig;
            set => _predefinedLayoutTabsParametersConfig = value;
        }


        public bool SavePredefinedLayoutParametersConfigFile()
        {
            try
            {
                // Sync must come first: edits made through AddOrSet live only in the cache, so
                // without it the list would be written as it was loaded.
                SyncListFromCachedPredefinedLayoutTabsParametersConfig();
                // Serialization and the write run synchronously on the application dispatcher.
                // Exceptions from them reach the catch below, so a failed write is reported and
                // the method returns false.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    string jsonString =
                        System.Text.Json.JsonSerializer.Serialize(this,
                            JsonOptions.JsonSerializerOptionsNullIgnore);
                    File.WriteAllText(predefinedLayoutParametersConfigFilePath, jsonString);
                }));
                return true;
            }
            catch (Exception e)
            {
                ErrorLog.ErrorLogger.Report(e, "Failed to save predefined layout parameters configuration file");
            }

            return false;
        }

        public void BuildPredefinedLayoutTabsParametersConfigCache()
        {
            ParameterKey predefinedLayoutParameterId;
            // Clearing first makes this a full rebuild, so keys no longer in the list disappear
            // from the cache.
            _cachedPredefinedLayoutTabsParametersConfig.Clear();
            foreach (var predefinedLayoutParameter in PredefinedLayoutTabsParametersConfig)
            {
                predefinedLayoutParameterId = predefinedLayoutParameter.Key;

                // On duplicate keys the first entry in the list wins: if two entries share a key,
                // the later one is skipped.
                if (_cachedPredefinedLayoutTabsParametersConfig.ContainsKey(predefinedLayoutParameterId))
                    continue;
                else
                    _cachedPredefinedLayoutTabsParametersConfig[predefinedLayoutParameterId] =
                        predefinedLayoutParameter.Value;
            }
        }

        public void SyncListFromCachedPredefinedLayoutTabsParametersConfig()
        {
            // Replaces the list with a fresh one holding one entry per cache key, in dictionary
            // enumeration order. Duplicates dropped during the build do not come back.
            PredefinedLayoutTabsParametersConfig =
                _cachedPredefinedLayoutTabsParametersConfig.Select(kvp => new TabParameterEntry(kvp.Key, kvp.Value)).ToList();
        }

        public void AddOrSetPredefinedLayoutParameterConfig(LayoutParameter param,
            bool savePreferencesFile = false)
        {
            // The key uses the runtime type name of param, so a subclass instance is filed under
            // its own class name rather than under LayoutParameter.
            ParameterKey layoutParameterId = new ParameterKey
                (param.LayoutGroupType, param.TabName, param.GetType().Name, param.ParameterName);

            // Indexer assignment overwrites any existing entry. The list is untouched until the
            // next save syncs it.
            _cachedPredefinedLayoutTabsParametersConfig[layoutParameterId] = param;

            if (savePreferencesFile)
            {
                SavePredefinedLayoutParametersConfigFile();
            }
        }

        public T? GetPredefinedLayoutParameterConfig<T>(LayoutGroupKind layoutGroupType, string tabName,
            string parameterName)
            where T : LayoutParameter
        {
            // T must be the same type name that was used when storing. A value stored from a
            // subclass instance is missed by GetPredefinedLayoutParameterConfig<LayoutParameter>,
            // because this key carries "LayoutParameter" instead of the subclass name.
            ParameterKey layoutParameterId = new ParameterKey
                (layoutGroupType, tabName, typeof(T).Name, parameterName);

            if (_cachedPredefinedLayoutTabsParametersConfig.TryGetValue(layoutParameterId,
                    out LayoutParameter? predefinedLayoutParameter))
            {
                // The as cast yields null if the stored object is not a T, so a null result can
                // mean either no entry or a type mismatch.
                return predefinedLayoutParameter as T;
            }
            else
            {
                return null; // Key not found in the dictionary
            }
        }

        private void SavePreferencesFileImpl()
        {
            string jsonString =
                System.Text.Json.JsonSerializer.Serialize(this,
                    JsonOptions.JsonSerializerOptionsNullIgnore);
            File.WriteAllText(predefinedLayoutParametersConfigFilePath, jsonString);
        }
    }
}
