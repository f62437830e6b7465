/*
 * Collects game and editor telemetry records and hands them to a single Telemetria writer. That
 * writer is created lazily and writes a JSON Lines file in the app's persistent data folder. Each
 * typed Send or Measure helper first asks TryGetPoolData whether its record type is sampled into
 * this session, and only then fetches a pooled record, fills it and passes it to Send. Sampling
 * compares one random level, drawn when the class loads, with a per-type or default rate.
 * Character-linked records also get identity strings from static fields set earlier through the
 * Set methods, plus an optional hook. The Measure helpers time a block and send their record when
 * it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using Moon.Telemetria;

public static class CoreTelemetriaUtils
{
    /// <summary>
    /// Optional hook that ApplyCharacterData runs after the stored identity strings are copied. It
    /// can add to or overwrite them, and null means no hook.
    /// </summary>
    private static Action<CharacterData> s_applyCharacterData;

    /// <summary>
    /// Filled only when the Telemetria is first created, so it stays null until Instance or a
    /// record fetch has run.
    /// </summary>
    public static SystemInformation SystemInformation;

    private static Telemetria s_instance;
    /// <summary>
    /// Realtime at which the Telemetria was created rather than application start;
    /// SendGameCloseData subtracts it to get the session length.
    /// </summary>
    private static float s_sessionStartTime;

    /// <summary>
    /// Identity values copied into each character record; any value not yet set is copied as null.
    /// </summary>
    private static string s_characterName;
    private static string s_accountName;
    private static string s_accountId;
    private static string s_characterId;
    private static string s_realmId;
    private static string s_steamId;
    private static string s_platform;
    private static string s_rightHand;
    private static string s_leftHand;

    /// <summary>
    /// Rates keyed by exact runtime type. A subclass with no entry of its own falls back to the
    /// default rate, not to its base type's rate.
    /// </summary>
    private static readonly Dictionary<System.Type, float> s_sendRates;
    private static float s_defaultSendRate;
    /// <summary>
    /// Drawn once in the static constructor from UnityEngine.Random.value, so it lies from 0 to 1.
    /// Every sampling decision in this session uses this same value.
    /// </summary>
    private static float s_sendLevel;

    /// <summary>
    /// Creates the Telemetria on the first call.
    /// </summary>
    public static Telemetria Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = InitializeTelemetria();
            }

            return s_instance;
        }
    }

    public static void SetCharacterName(string name)
    {
        s_characterName = name;
    }

    public static void SetAccountName(string name)
    {
        s_accountName = name;
    }

    public static void SetAccountId(string id)
    {
        s_accountId = id;
    }

    public static void SetCharacterId(string id)
    {
        s_characterId = id;
    }

    public static void SetRealmId(string id)
    {
        s_realmId = id;
    }

    public static void SetSteamId(string id)
    {
        s_steamId = id;
    }

    public static void SetPlatform(string platform)
    {
        s_platform = platform;
    }

    static Telemetria InitializeTelemetria()
    {
        // These run only on first creation, so the start time marks the first telemetry use.
        s_sessionStartTime = Time.realtimeSinceStartup;
        SystemInformation = new SystemInformation
        {
            ProcessorType = SystemInfo.processorType,
            SystemMemorySize = SystemInfo.systemMemorySize
        };
        return new Telemetria(System.IO.Path.Combine(Application.persistentDataPath, "Telemetria.jsonl"));
    }

    static void OnBeforeAssemblyReload()
    {
        // Going through Instance creates the Telemetria first if none exists yet.
        Instance.Flush();
    }

    /// <summary>
    /// A record of a type that is not sent this session is dropped.
    /// </summary>
    public static void Send(BaseData data, bool logQueueSize = false)
    {
        // GetType gives the runtime type, so the rate checked belongs to the concrete class even
        // when the record is passed as BaseData. Records fetched through TryGetPoolData are
        // checked again here, with the same result unless a rate changed in between.
        if (!IsSentThisSession(data.GetType()))
        {
            return;
        }

        Instance.Send(data);
        if (logQueueSize)
        {
            Debug.Log("Telemetria: " + Instance.QueueSize + " records wait to be sent");
        }
    }

    public static void SetApplyCharacterData(Action<CharacterData> action)
    {
        s_applyCharacterData = action;
    }

    public static void ApplyCharacterData(CharacterData data)
    {
        // Overwrites whatever the record held, including values left on a pooled record, with the
        // currently stored identity.
        data.CharacterName = s_characterName;
        data.AccountName = s_accountName;
        data.AccountId = s_accountId;
        data.CharacterId = s_characterId;
        data.RealmId = s_realmId;
        data.SteamId = s_steamId;
        data.Platform = s_platform;
        // The hook runs last, so values it writes win over the stored ones.
        s_applyCharacterData?.Invoke(data);
    }

    public static void SetDefaultSendRate(float rate)
    {
        s_defaultSendRate = rate;
    }

    public static void SetSendRate<T>(float rate) where T : BaseData
    {
        // The indexer adds or replaces an entry, so the latest call for a type wins; it affects
        // only later checks.
        s_sendRates[typeof(T)] = rate;
    }

    /// <summary>
    /// The session draws its send level once; a type is sent only when that level lies under its rate.
    /// </summary>
    private static bool IsSentThisSession(System.Type type)
    {
        // Example: with level 0.3, a rate of 0.5 gives 0.3 < 0.5 and the record is sent, while a
        // rate of 0.25 drops it. A rate of 0 never sends, because the level is never below 0, and
        // a rate above 1 always sends.
        return s_sendLevel < (s_sendRates.TryGetValue(type, out float rate) ? rate : s_defaultSendRate);
    }

    /// <summary>
    /// False, with no record, where type T is not sent this session; MaybeNullWhen(false) lets the
    /// compiler warn about that null.
    /// </summary>
    public static bool TryGetPoolData<T>([MaybeNullWhen(false)] out T data) where T : BaseData
    {
        // The pool is touched only when the type is sampled in, so a dropped type costs no pooled
        // record. A null from the pool also yields false.
        data = IsSentThisSession(typeof(T)) ? GetPoolData<T>() : null;
        return data != null;
    }

    private static bool TryGetCharacterData<T>([MaybeNullWhen(false)] out T data) where T : CharacterData
    {
        if (!TryGetPoolData(out data))
        {
            return false;
        }

        // Identity is filled only after sampling passes, so records that are dropped never get it.
        ApplyCharacterData(data);
        return true;
    }

    public static T GetPoolData<T>() where T : BaseData
    {
        return Instance.GetPoolData<T>();
    }

    /// <summary>
    /// Wraps one record and sets its Duration to the wall-clock seconds between construction and
    /// Dispose. Using UtcNow keeps local time-zone shifts out of the difference.
    /// </summary>
    private class Measurement<T> : IDisposable
        where T : BaseData, IDurationMeasurement
    {
        private readonly T m_data;
        private readonly DateTime m_start;

        public Measurement(T data)
        {
            m_data = data;
            m_start = DateTime.UtcNow;
        }

        public void Dispose()
        {
            m_data.Duration = (float)(DateTime.UtcNow - m_start).TotalSeconds;
            // Send repeats the sampling check with the same level, so the record goes out unless
            // its type's rate was lowered meanwhile.
            Send(m_data);
        }
    }

    public static void SendAsyncWatchdogCommandData(string commandName)
    {
        if (TryGetPoolData(out AsyncWatchdogCommandData data))
        {
            data.CommandName = commandName;
            Send(data);
        }
    }

    public static void SendSceneTimingData(float duration, Moon.Telemetria.Type type)
    {
        if (TryGetPoolData(out SceneTimingData data))
        {
            data.Duration = duration;
            data.Type = type;
            Send(data);
        }
    }
    public static void SendExceptionData(string logString, string stackTrace, int count)
    {
        if (TryGetPoolData(out ExceptionData data))
        {
            data.LogString = logString;
            data.StackTrace = stackTrace;
            data.Count = count;
            Send(data);
        }
    }

    public static void SendErrorData(string logString, string stackTrace, int count)
    {
        if (TryGetPoolData(out ErrorData data))
        {
            data.LogString = logString;
            data.StackTrace = stackTrace;
            data.Count = count;
            Send(data);
        }
    }

    public static void SendCrashData(Vector3 position, float realtimeSinceStartup)
    {
        if (TryGetCharacterData(out CrashData data))
        {
            data.Position = position;
            data.RealtimeSinceStartup = realtimeSinceStartup;
            Send(data);
        }
    }

    public static void SendLocalizationErrorData(string id, string language)
    {
        if (TryGetPoolData(out LocalizationErrorData data))
        {
            data.Id = id;
            data.Language = language;
            Send(data);
        }
    }
    public static void SendTimingData(TimingData.Type type, float duration)
    {
        if (TryGetPoolData(out TimingData data))
        {
            data.TimingType = type;
            data.Duration = duration;
            Send(data);
        }
    }

    public static void SendEditorEventData(string eventName)
    {
        if (TryGetPoolData(out EditorEventData data))
        {
            data.EventName = eventName;
            Send(data);
        }
    }

    public static void SendBakeData(long guid, string path, float duration, Moon.Telemetria.Type type)
    {
        if (TryGetPoolData(out BakeData data))
        {
            data.Guid = guid;
            data.Path = path;
            data.Duration = duration;
            data.Type = type;
            Send(data);
        }
    }

    public static void SendDisconnectData(string cause, int[] pingBuffer)
    {
        if (TryGetCharacterData(out DisconnectData data))
        {
            data.Cause = cause;
            data.PingBuffer = pingBuffer;
            Send(data);
        }
    }

    public static void SendGameLaunchData()
    {
        if (TryGetPoolData(out GameLaunchData data))
        {
            // Fetching the record created the Telemetria, and with it SystemInformation, so the
            // value is already set here.
            data.SystemInformation = SystemInformation;
            Send(data);
        }
    }

    public static void SendGameCloseData()
    {
        if (TryGetPoolData(out GameCloseData data))
        {
            // Example: if the Telemetria was created at 12 s realtime and this runs at 300 s, the
            // session duration is 288 s.
            data.SessionDuration = Time.realtimeSinceStartup - s_sessionStartTime;
            Send(data);
        }

        // Flush runs even when the close record was dropped, so records already queued are flushed
        // either way.
        Instance.Flush();
    }

    public static void SendSessionStartData(bool? onlineRealm, bool onlineSession, bool isOwner)
    {
        if (TryGetCharacterData(out SessionStartData data))
        {
            data.OnlineRealm = onlineRealm;
            data.OnlineSession = onlineSession;
            data.IsOwner = isOwner;
            Send(data);
        }
    }

    public static void SendAccountCreateData()
    {
        if (TryGetCharacterData(out AccountCreateData data))
        {
            Send(data);
        }
    }

    public static void SendCharacterCreateData()
    {
        if (TryGetCharacterData(out CharacterCreateData data))
        {
            Send(data);
        }
    }

    public static void SendAchievementData()
    {
        if (TryGetCharacterData(out AchievementData data))
        {
            Send(data);
        }
    }

    public static void SendProgressionData()
    {
        if (TryGetCharacterData(out ProgressionData data))
        {
            Send(data);
        }
    }

    public static void SendLoginData()
    {
        if (TryGetCharacterData(out LoginData data))
        {
            Send(data);
        }
    }

    public static void SendMenuData(string type)
    {
        if (TryGetCharacterData(out MenuData data))
        {
            data.Type = type;
            Send(data);
        }
    }

    public static void SendMatchResultData(int playerCount, bool localWin)
    {
        if (TryGetCharacterData(out MatchResultData data))
        {
            data.PlayerCount = playerCount;
            data.LocalWin = localWin;
            Send(data);
        }
    }

    public static void SendEditorWindowData(string windowName)
    {
        if (TryGetPoolData(out EditorWindowData data))
        {
            data.WindowName = windowName;
            Send(data);
        }
    }

    public static void SendBackupData(string realmId, string backupArea)
    {
        if (TryGetPoolData(out BackupData data))
        {
            data.RealmId = realmId;
            data.BackupArea = backupArea;
            Send(data);
        }
    }

    public static void SendWhisperData(string realmId, string area)
    {
        if (TryGetPoolData(out WhisperData data))
        {
            data.RealmId = realmId;
            data.Area = area;
            Send(data);
        }
    }

    /// <summary>
    /// Returns null where the record is not sent this session. A using statement on a null resource
    /// skips Dispose, so callers may still wrap a block in it, but anything that calls Dispose
    /// directly needs a null check.
    /// </summary>
    public static IDisposable MeasureEditorOpenLayer(string layer)
    {
        if (!TryGetPoolData(out EditorOpenLayerData data))
        {
            return null;
        }

        data.Layer = layer;
        // Timing starts here, after the pooled record has been fetched and its layer set.
        return new Measurement<EditorOpenLayerData>(data);
    }

    /// <summary>
    /// Returns null where the record is not sent this session, with the same using rule as
    /// MeasureEditorOpenLayer.
    /// </summary>
    public static IDisposable MeasureEditorCloseLayer(string layer)
    {
        if (!TryGetPoolData(out EditorCloseLayerData data))
        {
            return null;
        }

        data.Layer = layer;
        return new Measurement<EditorCloseLayerData>(data);
    }

    /// <summary>
    /// Runs before any static member is used, so the send level and the default rate of 1 are in
    /// place before the first sampling check.
    /// </summary>
    static CoreTelemetriaUtils()
    {
        s_sendRates = new Dictionary<System.Type, float>();
        s_defaultSendRate = 1f;
        s_sendLevel = UnityEngine.Random.value;
    }
}
