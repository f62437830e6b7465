/*
 * These tests check how telemetry records travel. A record is stamped with the character name and
 * realm ID, handed to the apply callback and queued. A game-close send empties the queue into the
 * output file as JSON lines. A send rate of zero blocks one type from both the pool and the queue,
 * and a measurement scope writes its elapsed time.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Moon.Telemetria;
using Xunit;

public class TelemetryTests
{
    /// <summary>
    /// Sending game-close data first empties the queue into the file. The match relies on "Type"
    /// being the first property of each line, and Last throws when no line of that type exists.
    /// </summary>
    private static JsonElement LastWritten(string type)
    {
        CoreTelemetriaUtils.SendGameCloseData();
        string line = File.ReadLines(CoreTelemetriaUtils.Instance.OutputPath).Last(entry => entry.StartsWith("{\"Type\":\"" + type + "\""));
        return JsonDocument.Parse(line).RootElement.GetProperty("Data");
    }

    [Fact]
    public void ARecordCarriesWhoPlaysToTheOutput()
    {
        CoreTelemetriaUtils.SetCharacterName("Aria");
        CoreTelemetriaUtils.SetRealmId("realm-1");
        CharacterData applied = null;
        CoreTelemetriaUtils.SetApplyCharacterData(data => applied = data);

        CoreTelemetriaUtils.SendMatchResultData(3, true);

        Assert.IsType<MatchResultData>(applied);
        // The record waits in the queue until LastWritten flushes it.
        Assert.Equal(1, CoreTelemetriaUtils.Instance.QueueSize);
        JsonElement written = LastWritten("MatchResultData");
        Assert.Equal(0, CoreTelemetriaUtils.Instance.QueueSize);
        Assert.Equal("Aria", written.GetProperty("CharacterName").GetString());
        Assert.Equal("realm-1", written.GetProperty("RealmId").GetString());
        Assert.Equal(3, written.GetProperty("PlayerCount").GetInt32());
        Assert.True(written.GetProperty("LocalWin").GetBoolean());
        // The callback is static state, so it is cleared to keep later tests from writing into
        // this test's local.
        CoreTelemetriaUtils.SetApplyCharacterData(null);
    }

    [Fact]
    public void ATypeWithRateZeroIsNeitherHandedOutNorSent()
    {
        CoreTelemetriaUtils.SetSendRate<WhisperData>(0f);

        Assert.False(CoreTelemetriaUtils.TryGetPoolData(out WhisperData whisper));
        Assert.Null(whisper);
        CoreTelemetriaUtils.Send(new WhisperData());
        Assert.Equal(0, CoreTelemetriaUtils.Instance.QueueSize);
        // BackupData is still handed out, which shows the rate applies per type.
        Assert.True(CoreTelemetriaUtils.TryGetPoolData(out BackupData backup));
        Assert.NotNull(backup);
    }

    [Fact]
    public void AMeasurementSendsItsDuration()
    {
        // Disposing the scope sends the record. Sleeping 50 ms makes the duration at least 0.05,
        // so it is in seconds, and the upper bound of 5 allows for a slow machine.
        using (CoreTelemetriaUtils.MeasureEditorOpenLayer("Terrain"))
        {
            Thread.Sleep(50);
        }

        JsonElement written = LastWritten("EditorOpenLayerData");
        Assert.Equal("Terrain", written.GetProperty("Layer").GetString());
        Assert.InRange(written.GetProperty("Duration").GetSingle(), 0.05f, 5f);
    }
}
