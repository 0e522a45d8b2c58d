/*
 * Holds fixed extension tables for classifying files by name: a map from extension to FileKind, a
 * list of extensions grouped as binary, and a set copied from Classifier.SupportedExtensions. The
 * static constructor fills all three before any static member of the class is first used. After
 * that they stay as immutable F# collections behind readonly fields, so every thread sees the same
 * contents.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.LightHouse;

namespace App.Comparison
{
  internal static class FileClassification
  {
    /// <summary>
    /// Keys are lowercase with a leading dot, and F# map lookups on strings compare ordinally, so
    /// ".PDF" or "pdf" finds nothing unless the caller normalizes first.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FSharpMap<string, FileKind> ExtensionKinds;
    /// <summary>
    /// Membership tests are ordinal and case-sensitive, like the map's lookups.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FSharpSet<string> ExtensionSet;
    /// <summary>
    /// A plain list, so a membership test scans up to all 37 entries in order.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FSharpList<string> BinaryExtensions;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Counter;

    static FileClassification()
    {
      // Holds twenty-one pairs, and several extensions share one kind: .txt, .log, .csv, .json and
      // .yml all map to FileKind.Text, and .md and .markdown both map to Markdown.
      // MapModule.OfList keeps the last value for a repeated key, so adding a duplicate here
      // silently replaces the earlier kind.
      FileClassification.ExtensionKinds = MapModule.OfList<string, FileKind>(FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".pdf", FileKind.Pdf), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".docx", FileKind.Docx), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".pptx", FileKind.Pptx), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".xlsx", FileKind.Xlsx), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".txt", FileKind.Text), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".log", FileKind.Text), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".csv", FileKind.Text), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".tsv", FileKind.Text), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".json", FileKind.Text), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".xml", FileKind.Text), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".yaml", FileKind.Text), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".yml", FileKind.Text), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".md", FileKind.Markdown), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".markdown", FileKind.Markdown), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".png", FileKind.Image), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".jpg", FileKind.Image), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".jpeg", FileKind.Image), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".gif", FileKind.Image), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".webp", FileKind.Image), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".emf", FileKind.Image), FSharpList<Tuple<string, FileKind>>.Cons(new Tuple<string, FileKind>(".wmf", FileKind.Image), FSharpList<Tuple<string, FileKind>>.Empty))))))))))))))))))))));
      // Image formats such as .bmp, .tiff, .svg and .heic appear here and have no entry in
      // ExtensionKinds, while .png, .jpg and .gif appear only there; .env sits among the
      // executables and archives.
      FileClassification.BinaryExtensions = FSharpList<string>.Cons(".env", FSharpList<string>.Cons(".exe", FSharpList<string>.Cons(".dll", FSharpList<string>.Cons(".msi", FSharpList<string>.Cons(".bin", FSharpList<string>.Cons(".so", FSharpList<string>.Cons(".dylib", FSharpList<string>.Cons(".com", FSharpList<string>.Cons(".scr", FSharpList<string>.Cons(".zip", FSharpList<string>.Cons(".7z", FSharpList<string>.Cons(".rar", FSharpList<string>.Cons(".tar", FSharpList<string>.Cons(".gz", FSharpList<string>.Cons(".bz2", FSharpList<string>.Cons(".xz", FSharpList<string>.Cons(".tgz", FSharpList<string>.Cons(".mp4", FSharpList<string>.Cons(".mov", FSharpList<string>.Cons(".avi", FSharpList<string>.Cons(".mkv", FSharpList<string>.Cons(".webm", FSharpList<string>.Cons(".flv", FSharpList<string>.Cons(".wmv", FSharpList<string>.Cons(".mp3", FSharpList<string>.Cons(".wav", FSharpList<string>.Cons(".flac", FSharpList<string>.Cons(".ogg", FSharpList<string>.Cons(".m4a", FSharpList<string>.Cons(".aac", FSharpList<string>.Cons(".bmp", FSharpList<string>.Cons(".tiff", FSharpList<string>.Cons(".tif", FSharpList<string>.Cons(".svg", FSharpList<string>.Cons(".ico", FSharpList<string>.Cons(".heic", FSharpList<string>.Cons(".heif", FSharpList<string>.Empty)))))))))))))))))))))))))))))))))))));
      // Built from Classifier.SupportedExtensions, not from the two tables above, so the three can disagree.
      // Duplicates in that source collapse to one entry. Reading Classifier.SupportedExtensions runs that class's
      // static initialization first if it has not run yet.
      FileClassification.ExtensionSet = new FSharpSet<string>(Classifier.SupportedExtensions);
    }
  }
}
