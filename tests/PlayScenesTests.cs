/*
 * Plays each scene script the way a player would, with Engine's timed frames, clicks, drags and
 * contacts, and checks what is shown after each step. The constructor resets Engine, so every test
 * starts with no objects, no PlayerPrefs and time at zero. Build makes the script under test, Item
 * an ApplicatorListener, Thing a target with an Image and a Collider2D, and Tap a button wired to
 * a handler. Onto drops an item on a target, and its result is read as whether the drop was taken.
 * Delays are pinned by runs ending about 0.1 s before and after the expected moment, since Run
 * advances in 1/30 s frames.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scene;

/// <summary>The play scenes, each run as a scene holds it, played with taps, drags and contacts.</summary>
public class PlayScenesTests
{
    public PlayScenesTests() => Engine.Reset();

    /// <summary>
    /// Reads the Image alpha on the 0 to 255 scale, rounded so that float error in a value such as
    /// 90/255 cannot truncate to 89.
    /// </summary>
    static int Alpha(GameObject o) => (int)Math.Round(o.GetComponent<Image>().color.a * 255);

    [Fact]
    public void BirthdayCakeEatenOpensTheGift()
    {
        var b = Build<BirthdayCelebration>(s => s.onButtons);
        b.boxlid.name = "lid";
        b.boxlid.SetActive(true);
        var knife = Item("knife");
        b.knife = knife.gameObject;
        b.knife.SetActive(false);
        // Six cake pieces: the gift waits for all six, as the checks after the fifth and the sixth
        // show.
        b.pieces = Enumerable.Range(0, 6).Select(i => Item("cake", b.character[0], b.character[1], b.character[2]).gameObject).ToArray();
        GameObject cake = Thing("cake", null, true), lips = Thing("lips", null, true);
        // At 2.1 s two more characters are up and the knife is still hidden. By 4.1 s the knife
        // can be dropped on the cake.
        Engine.Run(2.1);
        Assert.True(b.character[1].activeSelf && b.character[2].activeSelf && !b.knife.activeSelf);
        Engine.Run(2);
        Assert.True(Onto(knife, cake));
        Engine.Run(5.1);
        Assert.True(Child(b.character[1], 1).activeSelf && knife.obj2.activeSelf);

        foreach (var piece in b.pieces.Take(5)) Onto(piece.GetComponent<ApplicatorListener>(), lips);
        Assert.False(b.birthdaygift.activeSelf);
        Onto(b.pieces[5].GetComponent<ApplicatorListener>(), lips);
        Assert.True(b.birthdaygift.activeSelf && Animating(b.plate));
        Assert.True(Child(b.character[0], 0).activeSelf);
        // The lid refuses a tap at first and answers only once 5 s have passed after the last
        // piece.
        Assert.False(Engine.Click(b.boxlid));
        Engine.Run(5.1);
        Assert.True(Engine.Click(b.boxlid));
        Assert.True(b.lid.activeSelf && !b.boxlid.activeSelf);
        Engine.Run(9.1);
        Assert.True(b.lastScene.activeSelf);
        // TrainScene is the PlayerPrefs key that HomeAndSkip pairs with BirthdayCelebration.
        Assert.True(Ended("TrainScene"));
    }

    [Fact]
    public void RoomCleaningTableChoiceLeadsToTheEnd()
    {
        var r = Build<RoomCleaning>(s => s.onGUI);
        r.character.SetActive(true);
        r.next.name = "nextButton";
        r.next.GetComponent<Button>().enabled = true;
        GameObject bed = Tap("bed", r.onGUI), table = Tap("table", r.onGUI), lamp = Tap("lamp", r.onGUI);
        // One frame so that Start has run before any tap.
        Engine.Frame();
        // After bed and then lamp, only the lamp's furniture is up and next is still hidden. The
        // table then swaps in its own furniture and shows next.
        Engine.Click(bed);
        Engine.Click(lamp);
        Assert.True(r.furniture[2].activeSelf && !r.furniture[0].activeSelf && !r.next.activeSelf);
        Engine.Click(table);
        Assert.True(r.furniture[1].activeSelf && !r.furniture[2].activeSelf && r.next.activeSelf);
        // The character leaves after 10 s. Next then opens the last scene, and the ending keyed
        // Birthday follows 5 s later.
        Engine.Run(10.1);
        Assert.False(r.character.activeSelf);
        Engine.Click(r.next);
        Assert.True(r.lastScene.activeSelf);
        Engine.Run(5.1);
        Assert.True(Ended("Birthday"));
    }

    [Fact]
    public void RoomCleaningItemsFinishAsTheirBranchesSay()
    {
        // Hides each child of box and makes one tagged item per child, named tag plus its index,
        // so there is one item for each child.
        ApplicatorListener[] Fill(GameObject box, string tag) => Enumerable.Range(0, box.transform.childCount).Select(i =>
        {
            Child(box, i).SetActive(false);
            var item = Item(tag + i, Child(box, i));
            item.gameObject.tag = tag;
            return item;
        }).ToArray();
        GameObject bin = Thing("bin", null, true, 6), toybox = Thing("toybox", null, true);
        ApplicatorListener[] dirt = Fill(bin, "dirt"), toys = Fill(toybox, "toy");
        GameObject first = Thing("water", null, true), second = Thing("water", null, true);
        // While its collider is off, Touch refuses second.
        second.GetComponent<Collider2D>().enabled = false;
        ApplicatorListener cleaner = Item("waterCleaner", second, first), towel = Item("towel");
        foreach (var patch in new[] { towel.obj, towel.obj1, towel.obj2 }) patch.SetActive(true);
        GameObject floor = Thing("dirt", null, true), drops = Thing("drops", null, true, 8), bedSpot = Thing("bed", null, true);
        var bed = Item("bed");
        bed.GetComponent<Image>().sprite = new Sprite();
        bedSpot.GetComponent<Image>().enabled = false;
        // One frame so that each new script gets its Start call, if it has one.
        Engine.Frame();

        // Every item but item 0 of each box goes in first, and neither box reacts yet. Dropping
        // item 0 last sets both boxes off and hides that item.
        foreach (var item in dirt.Skip(1).Concat(toys.Skip(1))) Onto(item, item.gameObject.tag == "toy" ? toybox : bin);
        Assert.False(Animating(bin) || Animating(toybox));
        Onto(dirt[0], bin);
        Onto(toys[0], toybox);
        Assert.True(Animating(bin) && dirt[0].obj1.activeSelf && Animating(toybox) && !dirt[0].gameObject.activeSelf);

        // Touch 1 keeps 255, touches 2 and 3 read 90, touches 4 and 5 read 50, touches 6 and 7
        // read 20, and touch 8 reads 0 and hides first. A -1 would mark a refused touch.
        var alphas = Enumerable.Range(0, 8).Select(i => Engine.Touch(cleaner.gameObject, first) ? Alpha(first) : -1).ToArray();
        Assert.Equal(new[] { 255, 90, 90, 50, 50, 20, 20, 0 }, alphas);
        Assert.True(!first.activeSelf && cleaner.gameObject.activeSelf);
        // Eight more touches on second are expected to finish the cleaner, which hides it and
        // animates its obj3.
        for (var i = 0; i < 8; i++) Engine.Touch(cleaner.gameObject, second);
        Assert.True(!cleaner.gameObject.activeSelf && Animating(cleaner.obj3));

        // A single touch clears drops and also turns off the Image of its eighth child.
        Engine.Touch(towel.gameObject, drops);
        Assert.True(!drops.activeSelf && !Child(drops, 7).GetComponent<Image>().enabled);
        // Touch n reads 255 below 5, 90 from 5, 40 from 10 and 20 from 15, so touch 19 reads 20.
        // The twentieth touch ends the towel.
        alphas = Enumerable.Range(0, 19).Select(i => Engine.Touch(towel.gameObject, floor) ? Alpha(towel.obj2) : -1).ToArray();
        Assert.Equal(Enumerable.Range(1, 19).Select(n => n < 5 ? 255 : n < 10 ? 90 : n < 15 ? 40 : 20), alphas);
        Assert.False(towel.obj3.activeSelf);
        Engine.Touch(towel.gameObject, floor);
        Assert.True(towel.obj3.activeSelf && !towel.gameObject.activeSelf && !towel.obj.activeSelf);

        // The drop enables the spot's Image and gives it the bed's own Sprite instance, which
        // Assert.Same checks by reference.
        Onto(bed, bedSpot);
        Assert.True(bedSpot.GetComponent<Image>().enabled);
        Assert.Same(bed.GetComponent<Image>().sprite, bedSpot.GetComponent<Image>().sprite);
    }

    [Fact]
    public void FindingObjectBugsLeadToTheEnd()
    {
        var f = Build<FindingObject>();
        f.rooms[0].SetActive(true);
        for (var i = 0; i < 21; i++)
        {
            // A copy per pass: a lambda capturing the for variable i would see its final value,
            // 21, in every listener.
            var tag = i;
            f.toys[i].SetActive(true);
            f.toys[i].GetComponent<Button>().enabled = true;
            f.toys[i].GetComponent<Button>().onClick.AddListener(() => f.onbuttons(tag));
        }
        // The text is up by 6.9 s, and room 1 replaces room 0 by 7.1 s.
        Engine.Run(6.9);
        Assert.True(f.text.activeSelf && !f.rooms[1].activeSelf);
        Engine.Run(0.2);
        Assert.True(f.rooms[1].activeSelf && !f.rooms[0].activeSelf);
        Engine.Click(f.toys[17]);
        Assert.True(Animating(f.toys[17]));
        // The second Click is refused because the toy's Button is no longer active and enabled.
        Engine.Click(f.toys[18]);
        Assert.False(Engine.Click(f.toys[18]));
        // 5.1 s after toys 17 and 18, room 2 is still hidden. It comes 5 s after toy 19, the tap
        // that animates bug 1.
        Engine.Run(5.1);
        Assert.False(f.rooms[2].activeSelf);
        Engine.Click(f.toys[19]);
        Assert.True(Animating(f.bug[1]) && f.lips[1].activeSelf);
        Engine.Run(4.9);
        Assert.False(f.rooms[2].activeSelf);
        Engine.Run(0.2);
        Assert.True(f.rooms[2].activeSelf && !f.rooms[1].activeSelf);
        // Toy 20 brings the last scene within 4.1 s, and the SleepingScene ending follows 5 s
        // later.
        Engine.Click(f.toys[20]);
        Engine.Run(4.1);
        Assert.True(f.lastScene.activeSelf);
        Engine.Run(5);
        Assert.True(Ended("SleepingScene"));
    }

    [Fact]
    public void FriendshipVisitRunsToTheEnd()
    {
        var f = Build<Friendship>(s => s.onButtons);
        f.doorbell.name = "bellButton";
        f.door.name = "closedoorButton";
        foreach (var o in new[] { f.doorbell, f.door, f.outdoor }) o.SetActive(true);
        var power = Tap("powerButton", f.onButtons);
        var cutters = Thing("cutters", null, true, 1);
        var dough = Item("dough (1)", obj1: cutters);
        dough.gameObject.SetActive(false);
        var shapes = new[] { "Roundshape", "Starshape", "Dollshape" }.Select(n => Item(n, dough.gameObject, obj3: cutters, parent: cutters)).ToArray();
        ApplicatorListener sprinkles = Item("sprinkles"), chocolate = Item("chocolate");
        var candies = Item("candies", obj1: sprinkles.gameObject, obj2: chocolate.gameObject);
        GameObject plate = Thing("plate", null, true, 0), mia = Thing("mia", null, true);
        var cookies = Enumerable.Range(0, 5).Select(i => Item("cookie", obj2: mia, obj3: plate, parent: plate)).ToArray();
        GameObject car = Thing("car", null, true);
        for (var i = 0; i < 3; i++) Child(car, i).SetActive(false);
        ApplicatorListener glue = Item("glue", Child(car, 0), Child(car, 1)), tools = Item("tools", Child(car, 2));
        GameObject doughSpot = Thing("doughCollider", null, true), cookie1 = Thing("cookie1", null, true), tray = Thing("tray", null, true), lips = Thing("lips", null, true);

        // The doorbell answers only from 5 s on: Click is refused at 4.9 s and taken at 5.1 s.
        Engine.Run(4.9);
        Assert.False(Engine.Click(f.doorbell));
        Engine.Run(0.2);
        Assert.True(Engine.Click(f.doorbell));
        // 3.1 s after the bell the scene is indoors with character 1. The door is tapped 5 s
        // later, and the cookie scene is up 13.1 s after that.
        Engine.Run(3.1);
        Assert.True(f.Indoor.activeSelf && !f.outdoor.activeSelf && f.character[1].activeSelf);
        Engine.Run(5);
        Assert.True(Engine.Click(f.door));
        Engine.Run(13.1);
        Assert.True(f.cookieScene.activeSelf);

        // Once one shape is on the dough, the other two are disabled, so Onto with shape 1 is
        // refused.
        Onto(shapes[0], doughSpot);
        Assert.False(shapes[1].enabled || shapes[2].enabled || Onto(shapes[1], doughSpot));
        Engine.Frame();
        // Pressing the dough onto cookie1 re-enables the shapes, shows cookie1's first child and
        // turns its collider off, so Touch refuses any later contact with it.
        Onto(dough, cookie1);
        Assert.True(shapes[1].enabled && shapes[2].enabled && Child(cookie1, 0).activeSelf);
        Assert.False(cookie1.GetComponent<Collider2D>().enabled);
        Engine.Run(1.1);
        Assert.True(f.ovenScene.activeSelf && !f.cookieScene.activeSelf);
        // Power starts the progress bar and the baking, and the decorating scene follows 8.1 s on.
        Engine.Click(power);
        Assert.True(f.progress.activeSelf && Animating(f.baking));
        Engine.Run(8.1);
        Assert.True(f.decoreScene.activeSelf && !f.ovenScene.activeSelf);

        // Candies on the tray disable sprinkles and chocolate, and the serving scene is up 3.1 s
        // later.
        Onto(candies, tray);
        Assert.False(sprinkles.enabled || chocolate.enabled);
        Engine.Run(3.1);
        Assert.True(f.servingScene.activeSelf && candies.obj3.activeSelf);
        // Four cookies are not enough: the playing scene waits for all five, with the first one
        // dropped last.
        foreach (var cookie in cookies.Skip(1)) Onto(cookie, lips);
        Engine.Run(3.1);
        Assert.False(f.playingScene.activeSelf);
        Onto(cookies[0], lips);
        Engine.Run(3.1);
        Assert.True(f.playingScene.activeSelf && !f.servingScene.activeSelf);
        Engine.Run(12);
        Assert.True(f.repairingScene.activeSelf);

        // Tools and then glue go on the car, and glue finishes within 3.1 s. The last scene still
        // needs tools a second time and comes within 27.1 s of that drop.
        Onto(tools, car);
        Onto(glue, car);
        Engine.Run(3.1);
        Assert.True(Child(car, 1).activeSelf && !glue.gameObject.activeSelf);
        Engine.Run(27.1);
        Assert.False(f.lastScene.activeSelf);
        Onto(tools, car);
        Engine.Run(27.1);
        Assert.True(f.lastScene.activeSelf && f.departureScene.activeSelf && f.closedoor.activeSelf);
        Engine.Run(5);
        Assert.True(Ended("outdoorPlay"));
    }

    [Fact]
    public void DraggedItemFollowsThePointerAndSnapsBack()
    {
        var mia = Thing("mia", null, true);
        ApplicatorListener cookie = Item("cookie", obj2: mia), bed = Item("bed");
        // The start position is set before the frame, and the release later returns the cookie to
        // exactly this point.
        cookie.transform.position = new Vector3(2, 3, 0);
        Engine.Frame();
        cookie.OnBeginDrag(null);
        // Beginning a drag shrinks the cookie to this scale and swaps which of mia's two children
        // is shown.
        Assert.Equal(0.8302937f, cookie.transform.localScale.x);
        Assert.True(Child(mia, 1).activeSelf && !Child(mia, 0).activeSelf);
        // The pointer's z of 5 is dropped: the cookie follows x and y only and keeps z at 0.
        Input.mousePosition = new Vector3(7, 8, 5);
        cookie.OnDrag(null);
        Assert.Equal(new Vector3(7, 8, 0), cookie.transform.position);
        Assert.False(cookie.Hand.activeSelf);
        cookie.OnEndDrag(null);
        Assert.Equal(new Vector3(2, 3, 0), cookie.transform.position);
        Assert.True(Child(mia, 0).activeSelf && !Child(mia, 1).activeSelf);

        // Engine.Drag sends begin, drag and end to the enabled handlers. The bed ends uniformly
        // scaled and back at its start, the origin.
        Assert.True(Engine.Drag(bed.gameObject, new Vector3(5, 5, 0)));
        Assert.Equal(new Vector3(0.176852f, 0.176852f, 0.176852f), bed.transform.localScale);
        Assert.Equal(new Vector3(0, 0, 0), bed.transform.position);
        // Once disabled, the bed has no enabled begin-drag handler, so Drag returns false and no
        // handler runs.
        bed.enabled = false;
        Assert.False(Engine.Drag(bed.gameObject, new Vector3(5, 5, 0)));
    }

    /// <summary>
    /// Runs the script once per button, each time from a reset. Home must load MainView and leave
    /// key at 0, and skip must load Selection and set key to 1. Skip falls back to home's handler
    /// when none is given, and a null key skips the PlayerPrefs check.
    /// </summary>
    static void HomeAndSkip<T>(string key, Func<T, UnityAction> home, Func<T, UnityAction> skip = null) where T : MonoBehaviour, new()
    {
        foreach (var (button, scene) in new[] { ("homeButton", "MainView"), ("skipSceneButton", "Selection") })
        {
            Engine.Reset();
            var script = Build<T>();
            Engine.Frame();
            Assert.True(Engine.Click(Tap(button, (button == "homeButton" ? home : skip ?? home)(script))));
            // A second frame so that the load takes effect.
            Engine.Frame();
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            // Reset cleared PlayerPrefs, so the 0 expected after home also matches GetInt's
            // default for a key that was never written.
            if (key != null) Assert.Equal(button == "homeButton" ? 0 : 1, PlayerPrefs.GetInt(key));
        }
    }

    [Fact]
    public void HomeLoadsMainViewAndSkipMarksTheSceneAndLoadsSelection()
    {
        HomeAndSkip<BirthdayCelebration>("TrainScene", s => s.onButtons);
        HomeAndSkip<RoomCleaning>("Birthday", s => s.onGUI);
        HomeAndSkip<FindingObject>("SleepingScene", s => s.home, s => s.skip);
        HomeAndSkip<Friendship>("outdoorPlay", s => s.onButtons);
        HomeAndSkip<Gardening>("RoomCleaning", s => s.onbuttons);
        HomeAndSkip<Sharing>("findingObject", s => s.onButtons);
        HomeAndSkip<SleepingScene>(null, s => s.onbtns);
    }

    [Fact]
    public void GardeningCarrotsGoToJuiceAndDrink()
    {
        var g = Build<Gardening>(s => s.onbuttons);
        // Six carrots are shown, each with its first child renamed carrot1 to carrot6 and wired to
        // onbuttons. Those children are what the test taps.
        var taps = g.carrot.Take(6).Select((carrot, i) =>
        {
            carrot.SetActive(true);
            var tap = Child(carrot, 0);
            tap.name = "carrot" + (i + 1);
            tap.GetComponent<Button>().onClick.AddListener(g.onbuttons);
            return tap;
        }).ToArray();
        g.powerbtn.name = "powerButton";
        g.powerbtn.SetActive(true);
        var knife = Item("knife", obj3: g.carrotpiece);
        ApplicatorListener shower = Item("shower"), cutter = Item("cutter");
        GameObject leaves = Thing("leaveCollider", null, true), cut = Thing("carrotCutCollider", null, true), carrot1 = Thing("carrot", null, true);
        // Carrots answer from 5 s on and come in pairs: 0 and 3, then 1 and 4 6 s later, then 2
        // and 5. Subscene 1 replaces subscene 0 about 3 s after the last carrot.
        Engine.Run(4.9);
        Assert.False(Engine.Click(taps[0]));
        Engine.Run(0.2);
        Assert.True(Engine.Click(taps[0]) && Engine.Click(taps[3]));
        // A picked carrot tapped again counts no second time.
        Engine.Click(taps[0]);
        // After carrots 0 and 3, the pointers stay hidden and the next carrot, taps[1], is not
        // live yet.
        Assert.False(g.poiter[0].activeSelf || g.poiter[1].activeSelf || Live(taps[1]));
        Engine.Run(6.1);
        Assert.True(Engine.Click(taps[1]) && Engine.Click(taps[4]) && Child(g.character[1], 1).activeSelf);
        Engine.Run(6.1);
        Engine.Click(taps[2]);
        Engine.Run(3.1);
        Assert.False(g.subScene[1].activeSelf);
        Engine.Click(taps[5]);
        Engine.Run(3.1);
        Assert.True(g.subScene[1].activeSelf && !g.subScene[0].activeSelf);

        Onto(shower, carrot1);
        Onto(cutter, carrot1);
        Engine.Run(3.1);
        Assert.True(shower.obj1.activeSelf && cutter.obj2.activeSelf && !shower.gameObject.activeSelf && !cutter.gameObject.activeSelf);
        // Cutting is called directly here, and subscene 2 still waits for the knife work below.
        g.cutting();
        Engine.Run(3.1);
        Assert.False(g.subScene[2].activeSelf);
        // The first knife contact with the leaves keeps the piece's gravityScale at 0, and the
        // second sets it to 1.
        Onto(knife, leaves);
        Assert.Equal(0, knife.obj.GetComponent<Rigidbody2D>().gravityScale);
        Onto(knife, leaves);
        Assert.Equal(1, knife.obj.GetComponent<Rigidbody2D>().gravityScale);
        // The carrot piece shows only on the third cut.
        Onto(knife, cut);
        Onto(knife, cut);
        Assert.False(g.carrotpiece.activeSelf);
        Onto(knife, cut);
        Assert.True(g.carrotpiece.activeSelf);
        Engine.Run(5.1);
        // Power shows the juice and starts the machine. Subscene 4 and the ending keyed
        // RoomCleaning follow within 14.1 s.
        Assert.True(g.subScene[2].activeSelf && Engine.Click(g.powerbtn));
        Assert.True(g.juice.activeSelf && Animating(g.machine));
        Engine.Run(14.1);
        Assert.True(g.subScene[4].activeSelf);
        Assert.True(Ended("RoomCleaning"));
    }

    [Fact]
    public void SharingBiscuitsAndJuicesEndTheScene()
    {
        var s = Build<Sharing>(x => x.onButtons);
        string[] names = { "Miajuice", "Andyjuice", "Leojuice" }, colliders = { "MiaCollider", "andyCollider", "leoCollider" };
        var pack = Item("pack", s.cookies);
        var drinks = Enumerable.Range(0, 3).Select(i => Item(i == 2 ? "leojuice" : names[i], s.juice[i])).ToArray();
        for (var i = 0; i < 3; i++) s.juice[i].name = names[i];
        s.biscuit = Enumerable.Range(0, 6).Select(i => Item("biscuit", s.character[0], s.character[1], s.character[2]).gameObject).ToArray();
        GameObject plate = Thing("plate", null, true), lips = Thing("lips", null, true);
        // Character 1 is up by 1.1 s and character 2 by 2.1 s.
        Engine.Run(1.1);
        Assert.True(s.character[1].activeSelf && !s.character[2].activeSelf);
        Engine.Run(1);
        Assert.True(s.character[2].activeSelf);
        // Pouring is called directly. The glass is still hidden 4.1 s later and appears about 4 s
        // after the pack lands on the plate.
        s.pouring();
        Engine.Run(4.1);
        Assert.False(s.juiceglass.activeSelf);
        Onto(pack, plate);
        Engine.Run(2.1);
        Assert.True(Child(s.character[2], 1).activeSelf && !s.juiceglass.activeSelf);
        Engine.Run(2);
        Assert.True(s.juiceglass.activeSelf);

        // As with the cake, five biscuits leave juice 0 not live. The sixth shows the lips' third
        // child and character 0's first.
        foreach (var biscuit in s.biscuit.Skip(1)) Onto(biscuit.GetComponent<ApplicatorListener>(), lips);
        Assert.False(Live(s.juice[0]));
        Onto(s.biscuit[0].GetComponent<ApplicatorListener>(), lips);
        Assert.True(Child(lips, 2).activeSelf && Child(s.character[0], 0).activeSelf);
        for (var i = 0; i < 3; i++)
        {
            // Each drink goes on its character's collider before that juice is tapped, and the
            // juice then animates.
            Onto(drinks[i], Thing(colliders[i], null, true));
            Assert.True(Engine.Click(s.juice[i]) && Animating(s.juice[i]));
        }
        // The last scene is up 6.1 s after the juices, and the findingObject ending follows 5 s
        // later.
        Engine.Run(6.1);
        Assert.True(s.lastScene.activeSelf);
        Engine.Run(5);
        Assert.True(Ended("findingObject"));
    }

    [Fact]
    public void SearchFindsLeoInOrderThenFeedsHim()
    {
        var s = Build<SleepingScene>(x => x.onbtns);
        foreach (var o in new[] { s.sofa, s.plant, s.cupboard, s.subscene[0] }) o.SetActive(true);
        // Tapping the plant moves it here and then back to where it was.
        s.plantEndpoint.position = new Vector3(4, 2, 0);
        var cap = Tap("cap", s.onbtns);
        var feedr = Thing("feedr", null, true, 0, s.onbtns);
        var feedrcap = Item("feedrcap");
        feedrcap.gameObject.SetActive(false);
        var jug = Item("jug", obj2: feedrcap.gameObject);
        var spoon = Item("spoon", obj1: jug.gameObject);
        jug.enabled = spoon.enabled = false;
        s.spoon = spoon.gameObject;
        var sucker = Item("sucker", s.bella[5], s.bella[1]);
        s.sucker = sucker.gameObject;
        s.sucker.SetActive(false);
        GameObject powder = Thing("powder", null, true), suckerCollider = Thing("suckerCollider", null, true);
        // The room answers from 18 s: sofa is refused at 17.9 s and plant is taken at 18.1 s.
        Engine.Run(17.9);
        Assert.False(Engine.Click(s.sofa));
        Engine.Run(0.2);
        Assert.True(Engine.Click(s.plant));
        // 0.4 s after the tap the plant sits at plantEndpoint, and 1 s later it is back at the
        // origin.
        Engine.Run(0.4);
        Assert.Equal(new Vector3(4, 2, 0), s.plant.transform.position);
        Engine.Run(1);
        Assert.Equal(new Vector3(0, 0, 0), s.plant.transform.position);
        // The plant tapped before the sofa does not show leo[6]. Sofa, plant and cupboard then
        // show leo 4, 6 and 8, each 5.1 s apart, and subscene 1 follows 9.1 s after the cupboard.
        Assert.False(s.leo[6].activeSelf);
        Engine.Click(s.sofa);
        Assert.True(s.leo[4].activeSelf);
        Engine.Run(5.1);
        Engine.Click(s.plant);
        Assert.True(s.leo[6].activeSelf);
        Engine.Run(5.1);
        Engine.Click(s.cupboard);
        Assert.True(s.leo[8].activeSelf);
        Engine.Run(9.1);
        Assert.True(s.subscene[1].activeSelf && !s.subscene[0].activeSelf);

        Engine.Click(cap);
        // The spoon was disabled, so its drop is refused. 2.1 s after the cap it can go on the
        // powder, and that enables the jug.
        Assert.True(Animating(s.lid) && !Onto(spoon, powder));
        Engine.Run(2.1);
        Assert.True(Onto(spoon, powder) && jug.enabled);
        Engine.Frame();
        Onto(jug, feedr);
        Engine.Frame();
        // The feeder refuses a tap until its cap has gone on, and the tap then starts the mixing.
        Assert.False(Engine.Click(feedr));
        Onto(feedrcap, feedr);
        Engine.Click(feedr);
        Assert.True(s.mixing.activeSelf && !s.Feedr[6].activeSelf);
        // After 12.1 s the sucker, leo 9 and bella 1 are up. The sucker on its collider shows
        // bella 5, and subscene 2 and Selection come about 9 s later.
        Engine.Run(12.1);
        Assert.True(s.sucker.activeSelf && s.leo[9].activeSelf && s.bella[1].activeSelf);
        Onto(sucker, suckerCollider);
        Assert.True(s.bella[5].activeSelf);
        Engine.Run(8.9);
        // Loaded rather than Ended, matching the null key in this script's HomeAndSkip run.
        Assert.False(Loaded("Selection"));
        Engine.Run(0.2);
        Assert.True(s.subscene[2].activeSelf && Loaded("Selection"));
    }
}
