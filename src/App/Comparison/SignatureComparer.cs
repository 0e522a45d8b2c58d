using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Peltemex.LightHouse.Extractors.XlsxStrategies;
using unit = Microsoft.FSharp.Core.Unit;

namespace App.Comparison
{
  /// <summary>
  /// Orders SignatureResult values by matched (false before true), then score and threshold ascending, then detail by
  /// ordinal comparison. The result does not depend on the current culture.
  /// </summary>
  internal static class SignatureComparer
  {
    internal static int Compare(SignatureResult _this, SignatureResult obj, unit unitVar)
    {
      if (obj != null)
      {
        int num;
        int component1 = _this.matched ? 1 : 0;
        int num1 = obj.matched ? 1 : 0;
        num = component1 - num1;
        if (num < 0)
          return num;
        if (num > 0)
          return num;
        int score = _this.score;
        int component2 = obj.score;
        int num2 = score > component2 ? 1 : 0;
        num1 = score < component2 ? 1 : 0;
        int num3 = num2 - num1;
        if (num3 < 0)
          return num3;
        if (num3 > 0)
          return num3;
        int num4 = _this.threshold;
        int component3 = obj.threshold;
        int num5 = num4 > component3 ? 1 : 0;
        int num6 = num4 < component3 ? 1 : 0;
        int num7 = num5 - num6;
        if (num7 < 0)
          return num7;
        if (num7 > 0)
          return num7;
        return string.CompareOrdinal(_this.detail, obj.detail);
      }
      // A null obj sorts before any instance.
      return 1;
    }
  }
}
