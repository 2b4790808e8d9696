using System;
using System.Collections.Generic;

namespace App.Charting
{
    /// <summary>
    /// Start-up tables: which characteristics have a length limit, which are only editable under a
    /// condition, and which are linked to others. The code ships no data for them, so they start
    /// empty and Initialize only sets them up.
    /// </summary>
    public static class AppStartup
    {
        public static HashSet<string> LimitedParameters { get; private set; } = new HashSet<string>();

        public static HashSet<string> ConditionalCharacteristics { get; private set; } = new HashSet<string>();

        public static Dictionary<string, List<string>> LinkedCharacteristics { get; private set; } = new Dictionary<string, List<string>>();

        /// <summary>Limit and condition rules by characteristic name.</summary>
        private static Dictionary<string, Func<Tune, ParameterLimit>> limits = new Dictionary<string, Func<Tune, ParameterLimit>>();

        private static Dictionary<string, Func<Tune, CharacteristicCondition>> conditions = new Dictionary<string, Func<Tune, CharacteristicCondition>>();

        public static void Initialize()
        {
            LimitedParameters = new HashSet<string>(limits.Keys);
            ConditionalCharacteristics = new HashSet<string>(conditions.Keys);
        }

        public static ParameterLimit GetLimit(string name, Tune tune)
        {
            return limits.TryGetValue(name, out var rule) ? rule(tune) : null;
        }

        public static CharacteristicCondition GetCondition(string name, Tune tune)
        {
            return conditions.TryGetValue(name, out var rule) ? rule(tune) : null;
        }
    }
}
