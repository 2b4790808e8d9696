using System;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;
#if WINDOWS
using System.Windows.Media;
#endif

public static class JsonOptions
{
    /// <summary>
    /// Shared by every settings read and write. IgnoreCycles writes null where a reference loops
    /// back instead of throwing, and the encoder leaves non-ASCII text unescaped.
    /// </summary>
    public static readonly JsonSerializerOptions Options = new JsonSerializerOptions
    {
#if WINDOWS
        Converters = { new BrushJsonConverter(), new ColorJsonConverter() },
#endif
        ReferenceHandler = ReferenceHandler.IgnoreCycles,
        WriteIndented = true,
        Encoder = JavaScriptEncoder.Create(new TextEncoderSettings(UnicodeRanges.All))
    };

    /// <summary>
    /// The same options, leaving out null values when writing.
    /// </summary>
    public static readonly JsonSerializerOptions JsonSerializerOptionsNullIgnore = new JsonSerializerOptions(Options)
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    public static JsonSerializerOptions Default => Options;

    public static JsonSerializerOptions SerializerOptions => Options;

    public static JsonSerializerOptions bbah => Options;

#if WINDOWS
    private sealed class ColorJsonConverter : JsonConverter<Color>
    {
        public override Color Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Text that is not a known colour makes the conversion throw, so one bad entry fails
            // the whole read.
            return (Color)ColorConverter.ConvertFromString(reader.GetString());
        }

        public override void Write(Utf8JsonWriter writer, Color value, JsonSerializerOptions options)
        {
            // Writes the #AARRGGBB form, which Read parses back to the same colour.
            writer.WriteStringValue(value.ToString());
        }
    }

    private sealed class BrushJsonConverter : JsonConverter<Brush>
    {
        public override Brush Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            string text = reader.GetString();
            BrushConverter converter = new BrushConverter();
            // as yields null rather than throwing if the converter returns something other than a
            // Brush.
            return converter.ConvertFromString(text) as Brush;
        }

        public override void Write(Utf8JsonWriter writer, Brush value, JsonSerializerOptions options)
        {
            // Round-trips only when the brush's text form is one BrushConverter can parse, as a
            // solid colour's is.
            writer.WriteStringValue(value.ToString());
        }
    }
#endif
}
