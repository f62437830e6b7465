using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UnityEngine;
using Moon.Telemetria;
using Moon.InterceptorUtils;

/// <summary>
/// Unity serializes the fields below. BuildId and BuildNumber, FinalBuild and finalBuild, and
/// DevelopmentBuild and developmentBuild are separate fields, so each one is stored and read on its
/// own.
/// </summary>
[Serializable]
public class RuntimeBuildInformation
{
    static RuntimeBuildInformation s_instance;

    /// <summary>
    /// Returns null on every call, and s_instance is never assigned, so callers must handle a
    /// missing build record.
    /// </summary>
    public static RuntimeBuildInformation Instance
    {
        get { return null; }
    }

    /// <summary>
    /// Returns null on every call.
    /// </summary>
    static RuntimeBuildInformation Read()
    {
        return null;
    }

    public static void Write(RuntimeBuildInformation info)
    {
    }

    [SerializeField]
    public string Revision;
    [SerializeField]
    public string CoreRevision;
    [SerializeField]
    public int BuildId;
    [SerializeField]
    public string BuildConfiguration;
    [SerializeField]
    public bool FinalBuild;
    [SerializeField]
    public bool DevelopmentBuild;
    [SerializeField]
    public string Worlds;
    [SerializeField]
    public string Milestones;
    [SerializeField]
    public string EngineVersion;
    [SerializeField]
    public string GraphicsAPI;
    [SerializeField]
    public bool StripDevTools;
    [SerializeField]
    public bool StripOnline;
    [SerializeField]
    public bool MoonProfiling;
    [SerializeField]
    public bool ExperimentalBuild;
    [SerializeField]
    public bool GcIncremental;
    [SerializeField]
    public string lastRevisionTime;
    [SerializeField]
    public string TeamCityProjectName;
    [SerializeField]
    public string TeamCityBuildConfName;
    [SerializeField]
    public string il2Cpp;
    [SerializeField]
    public int BuildNumber;
    [SerializeField]
    public bool developmentBuild;
    [SerializeField]
    public bool cheatsEnabled;
    [SerializeField]
    public bool finalBuild;
    [SerializeField]
    public string AmplitudeId;
    [SerializeField]
    public string SystemRAM;
    [SerializeField]
    public string CPUInfo;
    [SerializeField]
    public string Controller;

    public void CollectSystemInformation()
    {
    }

    public override string ToString()
    {
        return null;
    }

    string m_buildIdStr;
    /// <summary>
    /// Returns null on every call and never fills m_buildIdStr, so nothing is cached.
    /// </summary>
    public string GetBuildIdStrCached()
    {
        return null;
    }
}

public static class InterceptorInitializer
{
    static int s_lastTrackedFrame;
    
    public static Moon.InterceptorUtils.InterceptorSink SharedSink;
    public static bool Full;


    /// <summary>
    /// Always false here, so no caller is ever treated as running on the main thread.
    /// </summary>
    static bool IsMainThread
    {
        get { return false; }
    }


    /// <summary>
    /// The full and getFrame arguments are not stored, so Full and s_lastTrackedFrame keep their
    /// default values.
    /// </summary>
    public static void Initialize(bool full, Func<int> getFrame)
    {
    }
    
    /// <summary>
    /// Being readonly and static, this can only be assigned in the static constructor below.
    /// </summary>
    static readonly System.Threading.Thread s_mainThread;
    static InterceptorInitializer()
    {
    }
}

public static class IMoonEffectPoolExtensions
{
    public static void ReturnToPool<T>(this IMoonEffectPool<T> pool, T instance) where T : IMoonEffectPoolable
    {
    }

    /// <summary>
    /// Returns default(T), which is null when T is a reference type, so a caller may get no
    /// instance.
    /// </summary>
    public static T GetInstance<T>(this IMoonEffectPool<T> pool) where T : IMoonEffectPoolable
    {
        return default(T);
    }
}

public class MoonEffectPools
{
    public static Moon.EffectsFramework.MoonEffectRevertHandlePool RevertHandle;
    public static Moon.EffectsFramework.MoonEffectGenericRevertibleData.MoonEffectRevertibleRendererDataPool RendererData;
    public static Moon.EffectsFramework.MoonEffectGenericRevertibleData.MoonEffectRevertibleParticleDataPool ParticleData;
    public static Moon.EffectsFramework.MoonEffectGenericRevertibleData.MoonEffectRevertibleDataPool RevertableData;

    public static void ClearAllDataPools()
    {
    }

    static MoonEffectPools()
    {
    }
}

public static class CoreTelemetriaUtils
{
    private static Action<CharacterData> s_applyCharacterData;

    public static Moon.Telemetria.SystemInformation SystemInformation;

    private static Telemetria s_instance;
    private static float s_sessionStartTime;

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
    /// Maps a data type to its own send rate. Being readonly, the field can only be assigned in the
    /// static constructor, though its entries can still change.
    /// </summary>
    private static readonly Dictionary<System.Type, float> s_sendRates;
    private static float s_defaultSendRate;
    private static float s_sendLevel;

    /// <summary>
    /// Returns null on every call, so any use of the result must be null-checked.
    /// </summary>
    public static Moon.Telemetria.Telemetria Instance
    {
        get
        {
            return null;
        }
    }

    public static void SetCharacterName(string name)
    {
    }

    public static void SetAccountName(string name)
    {
    }

    public static void SetAccountId(string id)
    {
    }

    public static void SetCharacterId(string id)
    {
    }

    public static void SetRealmId(string id)
    {
    }

    public static void SetSteamId(string id)
    {
    }

    public static void SetPlatform(string platform)
    {
    }

    static Telemetria InitializeTelemetria()
    {
        return null;
    }

    static void OnBeforeAssemblyReload()
    {
    }

    public static void Send(BaseData data, bool logQueueSize = false)
    {
    }

    public static void SetApplyCharacterData(Action<CharacterData> action)
    {
    }

    public static void ApplyCharacterData(CharacterData data)
    {
    }

    public static void SetDefaultSendRate(float rate)
    {
    }

    public static void SetSendRate<T>(float rate) where T : BaseData
    {
    }

    /// <summary>
    /// The out value is null and the result is false on every call here, so callers must take the
    /// false branch and never read data; MaybeNullWhen(false) lets the compiler warn about that
    /// null.
    /// </summary>
    public static bool TryGetPoolData<T>([MaybeNullWhen(false)] out T data) where T : BaseData
    {
        // Both assignments are needed because an out parameter must be assigned before the method
        // returns.
        data = null;
        return default;
    }

    /// <summary>
    /// Returns null on every call, so the result must be null-checked before use.
    /// </summary>
    public static T GetPoolData<T>() where T : BaseData
    {
        return null;
    }

    /// <summary>
    /// Only types that are both BaseData and IDurationMeasurement can be measured; m_data and
    /// m_start are readonly, so they can be set only in a constructor.
    /// </summary>
    private class Measurement<T> : IDisposable
        where T : BaseData, IDurationMeasurement
    {
        private readonly T m_data;
        private readonly DateTime m_start;

        public void Dispose()
        {
        }
    }

    public static void SendAsyncWatchdogCommandData(string commandName)
    {
    }

    public static void SendSceneTimingData(float duration, Moon.Telemetria.Type type)
    {
    }
    public static void SendExceptionData(string logString, string stackTrace, int count)
    {
    }

    public static void SendErrorData(string logString, string stackTrace, int count)
    {
    }

    public static void SendCrashData(Vector3 position, float realtimeSinceStartup)
    {
    }

    public static void SendLocalizationErrorData(string id, string language)
    {
    }
    public static void SendTimingData(TimingData.Type type, float duration)
    {
    }

    public static void SendEditorEventData(string eventName)
    {
    }

    public static void SendBakeData(long guid, string path, float duration, Moon.Telemetria.Type type)
    {
    }

    public static void SendDisconnectData(string cause, int[] pingBuffer)
    {
    }

    public static void SendGameLaunchData()
    {
    }

    public static void SendGameCloseData()
    {
    }

    public static void SendSessionStartData(bool? onlineRealm, bool onlineSession, bool isOwner)
    {
    }

    public static void SendAccountCreateData()
    {
    }

    public static void SendCharacterCreateData()
    {
    }

    public static void SendAchievementData()
    {
    }

    public static void SendProgressionData()
    {
    }

    public static void SendLoginData()
    {
    }

    public static void SendMenuData(string type)
    {
    }

    public static void SendMatchResultData(int playerCount, bool localWin)
    {
    }

    public static void SendEditorWindowData(string windowName)
    {
    }

    public static void SendBackupData(string realmId, string backupArea)
    {
    }

    public static void SendWhisperData(string realmId, string area)
    {
    }

    /// <summary>
    /// This returns null on every call. A using statement on a null resource skips Dispose, so
    /// callers may still wrap a block in it, but anything that calls Dispose directly needs a null
    /// check.
    /// </summary>
    public static IDisposable MeasureEditorOpenLayer(string layer)
    {
        return null;
    }

    /// <summary>
    /// Returns null on every call, with the same using rule as MeasureEditorOpenLayer.
    /// </summary>
    public static IDisposable MeasureEditorCloseLayer(string layer)
    {
        return null;
    }

    static CoreTelemetriaUtils()
    {
    }
}
