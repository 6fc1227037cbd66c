using UnityEngine;
using Xunit;

namespace TPuzzleTests
{
    public class LaunchTests : GameTest
    {
        [Fact]
        public void FirstLaunchMakesTheProfile()
        {
            Launch();
            Assert.Equal(30, PlayerPrefs.GetInt("CountCoin"));
            Assert.Equal("Player", PlayerPrefs.GetString("Name"));
        }
    }
}
