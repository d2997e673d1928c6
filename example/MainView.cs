using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first scene, "MainView", as its scene file would hold it (scene files are not written here):
/// the menu panel main with its four buttons wired to MainMenu.onButtons, and the inactive panel
/// story holding StoryScene, the objects its fields name and a skip button wired to StoryScene.skip.
/// </summary>
public static class MainView
{
    /// <summary>Makes the scene's objects and returns them all.</summary>
    public static List<GameObject> Build()
    {
        var all = new List<GameObject>();
        GameObject Make(string name, GameObject parent, bool active = true)
        {
            var o = new GameObject(name);
            o.transform.SetParent(parent?.transform);
            o.SetActive(active);
            all.Add(o);
            return o;
        }

        var menu = Make("Canvas", null).AddComponent<MainMenu>();
        menu.main = Make("main", menu.gameObject);
        menu.story = Make("story", menu.gameObject, false);
        foreach (var name in new[] { "playButton", "rateUsButton", "moreGameButton", "selectionButton" })
            Make(name, menu.main).AddComponent<Button>().onClick.AddListener(menu.onButtons);

        var story = menu.story.AddComponent<StoryScene>();
        GameObject Part(string name, bool active = false) => Make(name, menu.story, active);
        story.play = Part("play", true);
        story.background = Part("background", true);
        story.ballfalling = Part("ballfalling");
        story.waving = Part("waving");
        story.Mia = Part("Mia");
        story.Mia.AddComponent<Animator>().enabled = false;
        story.Abigail = Part("Abigail");
        story.Abigail.AddComponent<Animator>().enabled = false;
        story.mia = Part("mia");
        story.abigail = Part("abigail");
        story.front = Part("front");
        story.jump = Part("jump");
        Make("jump0", story.jump);
        Make("jump1", story.jump);
        story.loading = Part("loading");
        story.gossip = Enumerable.Range(0, 8).Select(i => Part("gossip" + i)).ToArray();
        Part("skipButton", true).AddComponent<Button>().onClick.AddListener(story.skip);
        return all;
    }
}
