using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates;

/// <summary>
/// Reads the operand of EqualsValue, GreaterThanValue and LesserThanValue back as the values that
/// they compare with answers: int where a number fits, else decimal; bool; DateTime for an ISO 8601
/// date-time, TimeSpan for a time span, else string; a list of such values for an array. Writes an
/// operand as its own runtime type.
/// </summary>
public class OperandJsonConverter : JsonConverter<object>
{
    public override object Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        switch (reader.TokenType)
        {
            case JsonTokenType.Number:
                return reader.TryGetInt32(out var number) ? (object)number : reader.GetDecimal();
            case JsonTokenType.True:
            case JsonTokenType.False:
                return reader.GetBoolean();
            case JsonTokenType.String:
                if (reader.TryGetDateTime(out var dateTime)) return dateTime;
                var text = reader.GetString()!;
                return text.Contains(':') && TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out var time) ? time : text;
            case JsonTokenType.StartArray:
                var list = new List<object>();
                while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
                    list.Add(Read(ref reader, typeToConvert, options));
                return list;
            default:
                return JsonElement.ParseValue(ref reader);
        }
    }

    public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
        => JsonSerializer.Serialize(writer, value, value.GetType(), options);
}
