using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Errors{internal static class ErrorMessageMapping{[System.Serializable]internal sealed class GenerationErrorMessage:FSharpFunc<Peltemex.IOList.GenerationError,string>{[System.Diagnostics.DebuggerNonUserCodeAttribute]internal GenerationErrorMessage(){}public override string Invoke(Peltemex.IOList.GenerationError e){return e.Message;}internal static readonly GenerationErrorMessage Instance=new GenerationErrorMessage();}}}
