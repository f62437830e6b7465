using System.Reflection;
using Xunit;

public class BuildInformationTests
{
    [Fact]
    public void AWrittenRecordReadsBackThroughInstanceWithItsSeparateFields()
    {
        Assert.Null(RuntimeBuildInformation.Instance);

        RuntimeBuildInformation.Write(new RuntimeBuildInformation
        {
            Revision = "r1", BuildId = 7, BuildNumber = 8, FinalBuild = true, finalBuild = false, DevelopmentBuild = false, developmentBuild = true
        });

        RuntimeBuildInformation info = RuntimeBuildInformation.Instance;
        Assert.Equal(("r1", 7, 8), (info.Revision, info.BuildId, info.BuildNumber));
        Assert.Equal((true, false, false, true), (info.FinalBuild, info.finalBuild, info.DevelopmentBuild, info.developmentBuild));
        Assert.Equal("7", info.GetBuildIdStrCached());
        Assert.StartsWith("Revision r1, build 7", info.ToString());
    }

    [Fact]
    public void InitializeKeepsWhatItIsGiven()
    {
        InterceptorInitializer.Initialize(true, () => 42);

        Assert.True(InterceptorInitializer.Full);
        Assert.Equal(42, typeof(InterceptorInitializer).GetField("s_lastTrackedFrame", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
    }
}
