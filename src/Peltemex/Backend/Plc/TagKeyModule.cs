using Peltemex.Backend.Common;
using Microsoft.FSharp.Core;


namespace Peltemex.Backend.Plc;

/// <summary>
/// 태그 키 도우미. 키를 <c>주소@시스템</c> 형태의 읽을 수 있는 문자열로 나타냅니다.
/// </summary>
[RequireQualifiedAccess]
public static partial class TagKeyModule
{
    /// <summary>
    /// The form addresses are grouped and cached under: surrounding spaces dropped, upper case.
    /// </summary>
    public static string normalize(string address) => (address ?? "").Trim().ToUpperInvariant();

    /// <summary>
    /// A key without a system id is shown with a fixed placeholder after the @.
    /// </summary>
    public static string describe(TagKey key) =>
        key.SystemId is { } u
            ? $"{key.Address}@{u.Value}"
            : $"{key.Address}@(system 미상)";
}
