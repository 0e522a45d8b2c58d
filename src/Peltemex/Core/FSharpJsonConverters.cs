using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Writes an FSharpList as a JSON array and reads it back from one.
/// </summary>
public class FSharpListConverter<T> : JsonConverter<FSharpList<T>>
{
    public override FSharpList<T> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var items = JsonSerializer.Deserialize<List<T>>(ref reader, options);
        return items == null ? FSharpList<T>.Empty : ListModule.OfSeq(items);
    }

    public override void Write(Utf8JsonWriter writer, FSharpList<T> value, JsonSerializerOptions options)
    {
        JsonSerializer.Serialize(writer, (IEnumerable<T>)value, options);
    }
}

/// <summary>
/// Writes None as JSON null and Some x as x; null reads back as None.
/// </summary>
public class FSharpOptionConverter<T> : JsonConverter<FSharpOption<T>>
{
    public override bool HandleNull => true;

    public override FSharpOption<T> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.Null)
        {
            return FSharpOption<T>.None;
        }
        return FSharpOption<T>.Some(JsonSerializer.Deserialize<T>(ref reader, options));
    }

    public override void Write(Utf8JsonWriter writer, FSharpOption<T> value, JsonSerializerOptions options)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }
        JsonSerializer.Serialize(writer, value.Value, options);
    }
}
