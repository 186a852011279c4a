using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void J12_WalkingRunningStamina()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        Host.SetAxis("Vertical", 1);
        Host.Run(1f);
        float walked = p.transform.position.z;
        Host.Press(KeyCode.LeftShift);
        Host.Run(1f);
        Assert.True(p.transform.position.z - walked > walked);
        Assert.InRange(FirstPersonController.S.stamina, 3.9f, 4.1f);
        Host.Run(4.5f);
        Assert.True(PlayerStamina.S.isCatchingBreath);
        Assert.Contains(Host.Objects, o => o.name == "One shot audio");
        Host.Run(4f);
        Assert.Equal(5f, FirstPersonController.S.stamina);
        Host.Release(KeyCode.LeftShift);
    }
}
