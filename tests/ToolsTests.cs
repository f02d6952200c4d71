/*
 * Checks small helpers against fixed inputs: server milliseconds shown in a zone eight hours ahead
 * of UTC, durations split into hours, minutes and seconds, version strings compared part by part,
 * and shared result objects that keep their state.
 */
using Xunit;

/// <summary>
/// Small computing classes: TimeTools, Version, ReturnData.
/// </summary>
public class ToolsTests
{
    [Fact]
    public void TimeTools_ServerMillisecondsReadInBeijingTime()
    {
        Assert.Equal("1970-01-02 08:00:01", TimeTools.getTimeStrOfServerTime(86400000L + 1000L));
        // A 1000 ms gap becomes 10,000,000, so 10,000 units per millisecond.
        Assert.Equal(10000000L, TimeTools.getTimeOfClientTime(1000L) - TimeTools.getTimeOfClientTime(0L));
    }

    [Fact]
    public void TimeTools_SplitsMillisecondsIntoHoursMinutesSeconds()
    {
        // The trailing 999 ms is dropped, and hours go past 24 without wrapping.
        Assert.Equal(new[] { 25, 2, 5 }, TimeTools.getCountTimeOf((25 * 3600 + 2 * 60 + 5) * 1000L + 999L));
    }

    [Fact]
    public void Version_ComparesPartsAsNumbersAndTheLongerAsGreater()
    {
        Assert.True(new Version("1.10.0") > new Version("1.9.9"));
        Assert.True(new Version("1.2.3") == new Version("1.02.3"));
        // With equal leading parts, the version with more parts is the greater one.
        Assert.True(new Version("1.2") < new Version("1.2.0"));
        Assert.True(new Version("1.2") != new Version("1.2.0"));
    }

    [Fact]
    public void ReturnData_TheSharedResultsCannotBeChanged()
    {
        ReturnData.SUCCESS_ReturnData.setFAIL();
        ReturnData.Fail_ReturnData.setSuccess();

        Assert.True(ReturnData.SUCCESS_ReturnData.isSuccess());
        Assert.False(ReturnData.Fail_ReturnData.isSuccess());
    }
}
