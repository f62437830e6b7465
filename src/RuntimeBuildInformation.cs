/*
 * Holds a build's description in serialized fields and round-trips it through a JSON file in the
 * streaming assets folder. Write stores a given record there, and Instance reads it on first
 * access and keeps it. CollectSystemInformation fills the memory, processor and controller fields
 * from the running machine. ToString gives a one-line summary, and GetBuildIdStrCached keeps the
 * build id as text.
 */
using System;
using UnityEngine;

[Serializable]
public class RuntimeBuildInformation
{
    static RuntimeBuildInformation s_instance;

    /// <summary>
    /// Null where no build record was written, so callers must handle a missing build record.
    /// </summary>
    public static RuntimeBuildInformation Instance
    {
        get
        {
            if (s_instance == null)
            {
                // When the file is missing, s_instance stays null, so every later read of Instance
                // tries the file again.
                s_instance = Read();
            }

            return s_instance;
        }
    }

    static string FilePath => System.IO.Path.Combine(Application.streamingAssetsPath, "RuntimeBuildInformation.json");

    /// <summary>
    /// Returns null where no record was written.
    /// </summary>
    static RuntimeBuildInformation Read()
    {
        return System.IO.File.Exists(FilePath) ? JsonUtility.FromJson<RuntimeBuildInformation>(System.IO.File.ReadAllText(FilePath)) : null;
    }

    public static void Write(RuntimeBuildInformation info)
    {
        // Overwrites the file, but an Instance already read keeps its old record, so a Write after
        // the first read is not seen through Instance.
        System.IO.File.WriteAllText(FilePath, JsonUtility.ToJson(info));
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
        // For example, a size of 16384 gives "16384 MB".
        SystemRAM = SystemInfo.systemMemorySize + " MB";
        CPUInfo = SystemInfo.processorType;
        // The names are joined with ", ", giving an empty string when there are none.
        Controller = string.Join(", ", Input.GetJoystickNames());
    }

    public override string ToString()
    {
        return $"Revision {Revision}, build {BuildId}, {BuildConfiguration}, final {FinalBuild}, development {DevelopmentBuild}, engine {EngineVersion}";
    }

    /// <summary>
    /// This field is private with no SerializeField, so JsonUtility skips it and every record read
    /// from the file starts without the cached text.
    /// </summary>
    string m_buildIdStr;
    /// <summary>
    /// Makes the text once and keeps it in m_buildIdStr.
    /// </summary>
    public string GetBuildIdStrCached()
    {
        if (m_buildIdStr == null)
        {
            // The cached text does not follow later changes to BuildId.
            m_buildIdStr = BuildId.ToString();
        }

        return m_buildIdStr;
    }
}
