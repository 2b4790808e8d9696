using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace App.Charting
{
    /// <summary>
    /// Reads and writes the setup wizard's choices: one group name to parameter name map in JSON.
    /// </summary>
    public static class DictionaryFile
    {
        public static void SaveWizardOptionsFile(string filePath, Dictionary<string, string> options)
        {
            File.WriteAllText(filePath, JsonSerializer.Serialize(options, new JsonSerializerOptions { WriteIndented = true }));
        }

        public static Dictionary<string, string> LoadWizardOptionsFile(string filePath)
        {
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath));
        }
    }
}
