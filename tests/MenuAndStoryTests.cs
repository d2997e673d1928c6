/*
 * Drives the main menu and the opening cutscene through Engine. Each test starts from a reset, a
 * freshly built MainView and one frame, so the scripts have started before the test acts. Timed
 * checks sit just before and just after each expected moment, which pins every delay.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The main menu and the opening cutscene, as the example joins them.</summary>
public class MenuAndStoryTests
{
    List<GameObject> scene;

    public MenuAndStoryTests()
    {
        Engine.Reset();
        scene = MainView.Build();
        Engine.Frame();
    }

    GameObject Get(string name) => scene.First(o => o.name == name);

    [Fact]
    public void MenuShowsStoryAndOpensStores()
    {
        // Reset cleared the reports, so these two, in this order, are exactly what that first
        // frame produced.
        Assert.Equal(new[] { "ConsoliAds interstitial, slot 0", "ConsoliAds banner, slot 0" }, Engine.Reports);
        Engine.Click(Get("rateUsButton"));
        Engine.Click(Get("moreGameButton"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.nurseryapp", Engine.Reports);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Engine.Reports);

        Engine.Click(Get("playButton"));
        Assert.True(Get("story").activeSelf);
        Assert.False(Get("main").activeSelf);
        // With main inactive, the button is no longer active in the hierarchy, so Click refuses
        // it.
        Assert.False(Engine.Click(Get("selectionButton")));
    }

    [Fact]
    public void SelectionButtonLoadsSelection()
    {
        Engine.Click(Get("selectionButton"));
        // A load takes effect only at the end of a frame, and that also destroys every object, so
        // main then compares equal to null.
        Engine.Frame();
        Assert.Equal("Selection", SceneManager.GetActiveScene().name);
        Assert.True(Get("main") == null);
    }

    [Fact]
    public void CutsceneReachesSelectionAt79Seconds()
    {
        Engine.Click(Get("playButton"));
        // The click came at about 0.03 s. Loading is expected at about 74 s and Selection about 5
        // s after that.
        Engine.Run(73.9);
        Assert.True(Get("gossip7").activeSelf == false && Get("jump").activeSelf);
        Assert.True(Get("Mia").GetComponent<Animator>().enabled);
        Assert.False(Get("loading").activeSelf);
        Engine.Run(0.2);
        Assert.True(Get("loading").activeSelf);
        Engine.Run(4.8);
        Assert.False(Scene.Loaded("Selection"));
        Engine.Run(0.2);
        Assert.Equal("Selection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SkipShowsLoadingAndLoadsSelection5SecondsLater()
    {
        Engine.Click(Get("playButton"));
        Engine.Run(1);
        Engine.Click(Get("skipButton"));
        Assert.True(Get("loading").activeSelf);
        Assert.False(Get("background").activeSelf);
        Engine.Run(4.9);
        Assert.False(Scene.Loaded("Selection"));
        Engine.Run(0.2);
        Assert.Equal("Selection", SceneManager.GetActiveScene().name);
    }
}
