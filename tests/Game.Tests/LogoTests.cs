/*
 * Drives the logo scene on the engine's simulated clock and checks the order of its fade-out: the
 * texture goes first, then the logo object, then the loading indicator shows, and then the
 * table-load scene becomes active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LogoTests
{
    [Fact]
    public void LogoFadesOutThenAsksForTableLoad()
    {
        Engine.Reset();
        Program.Register();
        SceneManager.LoadScene("Logo");
        Engine.Frame();
        LogoSceneManager logo = Object.FindObjectOfType<LogoSceneManager>();
        Assert.False(logo.go_Loading.activeSelf);

        Engine.Run(0.5f);
        float alpha = logo.LOGO.tx_Texture.alpha;
        Assert.True(alpha < 1f && alpha > 0f);

        // Each RunUntil bound is a budget in simulated seconds, and false means the condition did
        // not hold within it.
        Assert.True(Engine.RunUntil(() => !logo.LOGO.tx_Texture.gameObject.activeSelf, 3f));
        Assert.True(logo.LOGO.gameObject.activeSelf);
        Assert.True(Engine.RunUntil(() => !logo.LOGO.gameObject.activeSelf, 1.5f));
        Assert.True(logo.go_Loading.activeSelf);
        Assert.True(Engine.RunUntil(() => Engine.ActiveScene == "TableLoad", 0.2f));
    }
}
