using System.Text.Json;

/// <summary>
/// The serializer settings of layout and widget files, under the names the views use; they are
/// the settings of JsonOptions.
/// </summary>
public static class JsonConfig
{
    public static JsonSerializerOptions Options => JsonOptions.Options;

    public static JsonSerializerOptions Default => JsonOptions.Options;
}
