/*
 * Lets System.Text.Json handle F# immutable lists of any element type. The serializer calls
 * CanConvert to ask whether a type is a closed FSharpList. For each type it accepts, the
 * serializer calls CreateConverter, which uses reflection to build the matching
 * FSharpListConverter.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicOperators;
using Operators = Microsoft.FSharp.Core.Operators;

namespace Peltemex.Core;

[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public class FSharpListConverterFactory : global::System.Text.Json.Serialization.JsonConverterFactory
{
    public override bool CanConvert(global::System.Type t)
    {
        // Non-generic types are rejected first, because GetGenericTypeDefinition throws on them.
        if (t.IsGenericType) {
            var genTy = t.GetGenericTypeDefinition();
            var optGenTy = typeof(global::Microsoft.FSharp.Collections.FSharpList<object>);
            // Reducing both sides to the open definition lets FSharpList<int> and
            // FSharpList<string> both match.
            return genTy == (optGenTy.IsGenericType ? optGenTy.GetGenericTypeDefinition() : optGenTy);
        } else {
            return false;
        }
    }

    public override global::System.Text.Json.Serialization.JsonConverter CreateConverter(global::System.Type t, global::System.Text.Json.JsonSerializerOptions _options)
    {
        // For FSharpList<int> this yields int, and the steps below build FSharpListConverter<int>.
        var innerTy = t.GetGenericArguments()[0];
        var converterTy = typeof(global::Peltemex.Core.FSharpListConverter<object>);
        var outerTy = converterTy.IsGenericType ? converterTy.GetGenericTypeDefinition() : converterTy;
        var genTy = outerTy.MakeGenericType(innerTy);
        // Activator.CreateInstance(Type) needs a public parameterless constructor on the closed
        // converter type.
        return (global::System.Text.Json.Serialization.JsonConverter)global::System.Activator.CreateInstance(genTy)!;
    }
}
