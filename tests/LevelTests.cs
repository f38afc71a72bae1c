using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    [Fact]
    public void L8_CrashingPlatformIsGoneCrashAfterSecondsAfterThePlayerStepsOnIt()
    {
        Host.Reset();
        GameObject player = new GameObject("_LevelManager");
        player.tag = "Player";
        player.AddComponent<Collider>();
        GameObject platform = new GameObject("Platform");
        platform.AddComponent<Collider>();
        platform.AddComponent<CrashingPlatform>().CrashAfter = 2f;
        Host.Frame(0.1f);

        Host.Contact(player, platform, "OnTriggerEnter");
        Host.Pass(1.9f, 0.1f);
        Assert.True(platform);
        Host.Pass(0.2f, 0.1f);
        Assert.False(platform);
    }
}
