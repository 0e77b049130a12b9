using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    [Fact]
    public void RotaterSpinsAboutZAtItsSpeedAndNotWhilePaused()
    {
        var spinner = new GameObject("rotater").AddComponent<rotater>();
        spinner.speed = 90;
        for (int frame = 0; frame < 50; frame++) PlayerLoop.Step(0.02f);
        Assert.Equal(-1, spinner.transform.up.x, 3);

        Time.timeScale = 0;
        for (int frame = 0; frame < 50; frame++) PlayerLoop.Step(0.02f);
        Time.timeScale = 1;
        Assert.Equal(-1, spinner.transform.up.x, 3);
    }
}
