/*
 * Provides stateless F# closures: a non-empty string test, a parser that delegates to
 * TextExtractor.TryParseHeading, and two factories that turn an index i plus content into an
 * outline node or a segment labelled "p=" followed by i + 1. Each class keeps one shared static
 * Instance, which works because none of them holds state.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Peltemex.LightHouse;
using Peltemex.LightHouse.Extractors;

namespace App.Comparison
{
  internal static class ExtractorClosures
  {
    [Serializable]
    internal sealed class NonEmptyStringPredicate : FSharpFunc<string, bool>
    {
      [DebuggerNonUserCode]
      internal NonEmptyStringPredicate()
      {
      }

      public override bool Invoke(string p)
      {
        // A null string throws NullReferenceException rather than returning false.
        return p.Length > 0;
      }

      internal static readonly ExtractorClosures.NonEmptyStringPredicate Instance = new ExtractorClosures.NonEmptyStringPredicate();
    }

    [Serializable]
    internal sealed class HeadingNodeFactory : OptimizedClosures.FSharpFunc<int, Tuple<int, string>, ExtractedOutlineNode>
    {
      [DebuggerNonUserCode]
      internal HeadingNodeFactory()
      {
      }

      public override ExtractedOutlineNode Invoke(int i, Tuple<int, string> tupledArg)
      {
        // Only Item2 is used; Item1 of the tuple is ignored.
        string component2 = tupledArg.Item2;
        // The label is "p=" plus i + 1, so index 0 gives "p=1". SegmentFactory uses the same
        // format, so a node and a segment built with the same index share a label.
        return new ExtractedOutlineNode(null, i, OutlineNodeType.Heading, component2, Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<FSharpFunc<int, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<int, string>, Unit, string, string, int>("p=%d")).Invoke(i + 1));
      }

      internal static readonly ExtractorClosures.HeadingNodeFactory Instance = new ExtractorClosures.HeadingNodeFactory();
    }

    [Serializable]
    internal sealed class HeadingParser : FSharpFunc<string, FSharpOption<Tuple<int, string>>>
    {
      [DebuggerNonUserCode]
      internal HeadingParser()
      {
      }

      public override FSharpOption<Tuple<int, string>> Invoke(string line)
      {
        return TextExtractor.TryParseHeading(line);
      }

      internal static readonly ExtractorClosures.HeadingParser Instance = new ExtractorClosures.HeadingParser();
    }

    [Serializable]
    internal sealed class SegmentFactory : OptimizedClosures.FSharpFunc<int, string, ExtractedSegment>
    {
      [DebuggerNonUserCode]
      internal SegmentFactory()
      {
      }

      public override ExtractedSegment Invoke(
        int i,
        string paragraph)
      {
        // The index only feeds the label; for example, i = 4 with any paragraph yields the label
        // "p=5", and the paragraph text is passed through unchanged.
        return new ExtractedSegment(null, Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<FSharpFunc<int, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<int, string>, Unit, string, string, int>("p=%d")).Invoke(i + 1), paragraph);
      }

      internal static readonly ExtractorClosures.SegmentFactory Instance = new ExtractorClosures.SegmentFactory();
    }
  }
}
