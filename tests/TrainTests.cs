using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>The train scene, Train joined with ApplicatorListener as the scene holds them.</summary>
public class TrainTests
{
    /// <summary>
    /// Each test starts from a fresh engine state.
    /// </summary>
    public TrainTests() => Engine.Reset();

    [Fact]
    public void NinePiecesSetTheTrainOffAndTheTrackEndsTheRide()
    {
        var train = Build<Train>();
        train.bg.SetActive(true);
        train.trainbox.SetActive(true);
        GameObject rail = Thing("railCollider", null, true), railbox = Thing("railboxCollider", null, true), engine = Thing("engine", null, true);
        var pieces = new[] { "bridge", "signal", "underpass", "bridge1", "signal1", "underpass1" }.Select(n => Item(n)).ToArray();
        var cars = new[] { "engine", "box", "box1" }.Select(n => Item(n)).ToArray();
        ApplicatorListener rotation = Item("trainRotation"), handle = Item("handle"), track = Item("track (1)");
        Engine.Frame();

        Assert.True(Onto(pieces[0], rail));
        // Dropping the same piece again returns false, so one piece is never counted twice.
        Assert.False(Onto(pieces[0], rail));
        foreach (var piece in pieces.Skip(1).Take(4)) Onto(piece, rail);
        foreach (var car in cars) Onto(car, railbox);
        // Five pieces and three cars are not enough; the sixth piece starts the tyres.
        Assert.False(Animating(train.tyre[0]));
        Onto(pieces[5], rail);
        Assert.All(train.tyre, t => Assert.True(Animating(t)));
        Vector3 bg = train.bg.transform.position, box = train.trainbox.transform.position;
        // After a quarter second the background has moved left and the train box up.
        Engine.Run(0.25);
        Assert.True(train.bg.transform.position.x < bg.x);
        Assert.True(train.trainbox.transform.position.y > box.y);

        Onto(rotation, engine);
        Assert.Equal(180, train.trainbox.transform.eulerAngles.y);
        Assert.False(train.bg.GetComponent<iTween>().enabled);
        Onto(track, engine);
        Assert.All(train.tyre, t => Assert.False(Animating(t)));
        Assert.True(Animating(train.gift));
        Assert.True(train.trainbox.GetComponent<iTween>().enabled);
        Onto(handle, engine);
        Assert.False(train.trainbox.GetComponent<iTween>().enabled);
        Assert.True(Live(handle.gameObject));
        // The ending comes between 4.8 and 5.0 seconds after the handle drop.
        Engine.Run(4.8);
        Assert.False(Loaded("Selection"));
        Engine.Run(0.2);
        Assert.True(Ended("Sharing"));
    }
}
