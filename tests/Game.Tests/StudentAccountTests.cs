using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The student app's start and log-in ways, from its boot scene against the stand-in server.</summary>
    public class StudentAccountTests : ServerTest
    {
        [Fact]
        public void ANewDeviceStartsAsAGuestWithTheServersConfigurationAndOpensTheHome()
        {
            StartStudentAsGuest();

            // The guest account the server made for this device, the activation kept, the configuration,
            // cards and WeChat list read.
            Assert.Equal("100101", Global.userInfo.UID);
            Assert.False(Global.userInfo.IsRegister);
            Assert.Equal(1, PlayerPrefs.GetInt("SetDeviceactivate"));
            DataManager data = SingleFramework<DataManager>.Instance;
            Assert.Equal(new[] { 1, 2 }, data.PlayersData.Keys.OrderBy(k => k));
            Assert.Equal(2, data.WorldsData_ById[1].levelsData.Count);
            Assert.Equal("2", data.WorldsData_ById[2].worldCardData["id"].ToString());
            Assert.Equal("li_teacher", data.GetUserWechet(2)["wechat"].ToString());
            Assert.Equal("MainPage", SceneManager.GetActiveScene().name);
        }
    }
}
