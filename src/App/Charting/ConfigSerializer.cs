using System.IO;
using System.Text.Json;

namespace App.Charting
{
    /// <summary>
    /// Reads and writes the configuration files the windows import and export, in JSON.
    /// </summary>
    public static class ConfigSerializer
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { WriteIndented = true };

        public static void Save<T>(string filePath, T value)
        {
            File.WriteAllText(filePath, JsonSerializer.Serialize(value, Options));
        }

        public static T Load<T>(string filePath)
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(filePath), Options);
        }
    }
}
