using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Peltemex.Core
{
  /// <summary>
  /// 모니터링 Flow의 <c>Properties</c> JSON에 대응하는 파생 폴더 속성이다.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class MonitoringFlowProperties : PropertiesBase<MonitoringFlowProperties>
  {
    /// <summary>
    /// This field has no initializer, so it stays null until something assigns it. The getter
    /// returns this same list instance, so a caller who adds or removes items changes this object's
    /// tags directly.
    /// </summary>
    internal List<string> monitoringTags;

    internal bool enableAutoRefresh;

    /// <summary>
    /// 모니터링과 연결된 외부 태그·키 목록이다.
    /// </summary>
    public List<string> MonitoringTags
    {
      // DebuggerNonUserCode makes the debugger step over these accessors under Just My Code. The
      // same applies to every accessor in this file.
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.monitoringTags;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.monitoringTags = value;
      }
    }

    /// <summary>
    /// 상관 커맨드 실행 후 쿼리를 다시 실행할지 여부이다.
    /// </summary>
    public bool EnableAutoRefresh
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.enableAutoRefresh;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.enableAutoRefresh = value;
      }
    }
  }

  /// <summary>
  /// 시퀀스 작업·조작 경로의 <c>Properties</c> JSON에 대응하는 파생 폴더 속성이다.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class MonitoringWorkProperties : PropertiesBase<MonitoringWorkProperties>
  {
    /// <summary>
    /// FSharpOption represents None as null, so an unset motion reads as null from C#. Check IsSome
    /// or test for null before reading Value, which throws on None. This applies to every
    /// FSharpOption field in this file.
    /// </summary>
    internal FSharpOption<string> motion;

    internal FSharpOption<string> script;

    internal bool externalStart;

    internal bool isFinished;

    /// <summary>
    /// The setter accepts any int, including zero and negative values. No range is enforced here.
    /// </summary>
    internal int numRepeat;

    /// <summary>
    /// None and Some(TimeSpan.Zero) are distinct values. The first holds no duration and the second
    /// holds a zero-length one.
    /// </summary>
    internal FSharpOption<TimeSpan> duration;

    internal int sequenceOrder;

    internal FSharpOption<string> operationCode;

    /// <summary>
    /// This is a plain string, not an option, so absence shows up as null or as whatever text the
    /// caller stored.
    /// </summary>
    internal string currentState;

    /// <summary>
    /// No range check is made, so any double is stored as given, including NaN and negative values.
    /// CurrentProgress on the call properties behaves the same way.
    /// </summary>
    internal double currentProgress;

    /// <summary>
    /// 연동 모션 또는 Robot Action 표현이다.
    /// </summary>
    public FSharpOption<string> Motion
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.motion;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.motion = value;
      }
    }

    /// <summary>
    /// 연동 시퀀스 식별자이다.
    /// </summary>
    public FSharpOption<string> Script
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.script;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.script = value;
      }
    }

    /// <summary>
    /// 외부 객체의 별도 시작 명령이 필요한지 여부이다.
    /// </summary>
    public bool ExternalStart
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.externalStart;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.externalStart = value;
      }
    }

    /// <summary>
    /// 작업이 완료되었는지 여부이다.
    /// </summary>
    public bool IsFinished
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.isFinished;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.isFinished = value;
      }
    }

    /// <summary>
    /// 반복 실행 횟수이다.
    /// </summary>
    public int NumRepeat
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.numRepeat;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.numRepeat = value;
      }
    }

    /// <summary>
    /// 예상 또는 목표 수행 시간이다.
    /// </summary>
    public FSharpOption<TimeSpan> Duration
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.duration;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.duration = value;
      }
    }

    /// <summary>
    /// 로봇 자동화에서 참조할 작업 순서이다.
    /// </summary>
    public int SequenceOrder
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.sequenceOrder;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.sequenceOrder = value;
      }
    }

    /// <summary>
    /// 조작 제어기용 작업 코드이다.
    /// </summary>
    public FSharpOption<string> OperationCode
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.operationCode;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.operationCode = value;
      }
    }

    /// <summary>
    /// 현재 상태 문자열이다.
    /// </summary>
    public string CurrentState
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.currentState;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.currentState = value;
      }
    }

    /// <summary>
    /// 현재 진행률이다.
    /// </summary>
    public double CurrentProgress
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.currentProgress;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.currentProgress = value;
      }
    }
  }

  /// <summary>
  /// 외부 call 잡의 <c>Properties</c> JSON에 대응하는 파생 폴더 속성이다.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class MonitoringCallProperties : PropertiesBase<MonitoringCallProperties>
  {
    /// <summary>
    /// ObjectName and ActionName are plain strings, not options, so an unset value is null rather
    /// than None.
    /// </summary>
    internal string objectName;

    internal string actionName;

    internal FSharpOption<string> robotExecutable;

    internal FSharpOption<TimeSpan> timeout;

    internal FSharpOption<string> callDirection;

    /// <summary>
    /// Unlike MonitoringWorkProperties.CurrentState, this field is a Status4 rather than a string.
    /// Moving a state between the two types needs an explicit conversion.
    /// </summary>
    internal Status4 currentState;

    /// <summary>
    /// The setter does not check the DateTime Kind, so local, UTC and unspecified times can all be
    /// stored side by side.
    /// </summary>
    internal FSharpOption<DateTime> lastStartedAt;

    internal double currentProgress;

    /// <summary>
    /// 외부 대상 객체 이름이다.
    /// </summary>
    public string ObjectName
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.objectName;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.objectName = value;
      }
    }

    /// <summary>
    /// 실행할 동작 이름이다.
    /// </summary>
    public string ActionName
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.actionName;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.actionName = value;
      }
    }

    /// <summary>
    /// Robot에서 실행할 실행 파일이다.
    /// </summary>
    public FSharpOption<string> RobotExecutable
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.robotExecutable;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.robotExecutable = value;
      }
    }

    /// <summary>
    /// 응답 대기 시간이다.
    /// </summary>
    public FSharpOption<TimeSpan> Timeout
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.timeout;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.timeout = value;
      }
    }

    /// <summary>
    /// 호출 방향을 구분하는 문자열이다.
    /// </summary>
    public FSharpOption<string> CallDirection
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.callDirection;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.callDirection = value;
      }
    }

    /// <summary>
    /// 현재 호출 상태이다.
    /// </summary>
    public Status4 CurrentState
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.currentState;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.currentState = value;
      }
    }

    /// <summary>
    /// 마지막 시작 시각이다.
    /// </summary>
    public FSharpOption<DateTime> LastStartedAt
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.lastStartedAt;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.lastStartedAt = value;
      }
    }

    /// <summary>
    /// 현재 진행률이다.
    /// </summary>
    public double CurrentProgress
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.currentProgress;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.currentProgress = value;
      }
    }
  }
}
