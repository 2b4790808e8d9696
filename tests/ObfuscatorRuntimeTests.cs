using Xunit;

namespace Program.Tests;

public class ObfuscatorRuntimeTests
{
    /// <summary>
    /// The update check (and the unlock request, built the same way) stops at the dispatcher: its
    /// virtualized constructor body is not shipped, and the error names that body's token.
    /// </summary>
    [Fact]
    public async Task UpdateCheckStopsAtTheDispatcherNamingTheMissingBody()
    {
        MissingMethodException error = await Assert.ThrowsAsync<MissingMethodException>(
            () => Task.Run(() => new UpdateClient(null, null).BeginCheckForExpectedMilestoneVersion()));
        Assert.Contains("fXJ5qZEpdg", error.Message);
    }
}
