/*
 * Plays the match itself: food and metal come from the spawners, and hits on microwaves, the plate
 * and players decide the score, the effects and any punishment. The players' axes and buttons move
 * them, turn their microwaves and swing their doors. Tests that need a running round begin with
 * StartMatch and find spawned objects by tag after waiting for the spawners.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
    [Fact]
    public void FoodIsSpawnedUnderAPointThenLaunchedAlongItAndGrows()
    {
        StartMatch();
        // About 5.1 s into the round a food exists, parented to one of the spawner's points and
        // not yet moving up.
        Host.Run(5.1f);
        var food = GameObject.FindWithTag("Food");
        var point = food.transform.parent;
        Assert.Contains(point, game.foodSpawn.spawnPoints);
        var rb = food.GetComponent<Rigidbody>();
        Assert.Equal(0f, rb.velocity.y);
        Host.Run(2f);
        // Rotating the velocity into the point's local frame shows that the food is launched along
        // the point's local up axis at 30 to 150 units per second.
        var launch = Quaternion.Inverse(point.rotation) * rb.velocity;
        Assert.InRange(launch.y, 30f, 150f);
        Near(new Vector3(0f, launch.y, 0f), launch);
        Host.Run(1f);
        var grown = food.transform.localScale.x;
        var behaviour = food.GetComponent<FoodBehaviour>();
        // Growth stops at maxSize or overshoots by at most one growingAmount step, and the next
        // second leaves the scale unchanged.
        Assert.InRange(grown, behaviour.maxSize - 0.01f, behaviour.maxSize + behaviour.growingAmount + 0.01f);
        Host.Run(1f);
        Assert.Equal(grown, food.transform.localScale.x);
    }

    [Fact]
    public void AMicrowaveCatchesAFoodOnceWithTheFoodEffect()
    {
        StartMatch();
        foreach (var (microwave, numbers, score) in new[] {
            ("Microwave_p1", "RedNumbers", game.scoreManager.redScoreUI),
            ("Microwave_p2", "BlueNumbers", game.scoreManager.blueScoreUI) })
        {
            Host.Run(5f);
            var food = GameObject.FindWithTag("Food");
            Hit(food, GameObject.Find(microwave));
            // A second hit on the same microwave must not score again or spawn a second number or
            // effect.
            Hit(food, GameObject.Find(microwave));
            Assert.Equal("7", score.text);
            var seven = Assert.Single(Host.Objects, o => o.name == "7(Clone)");
            // The 7 pops up at the number spawner for that microwave's side.
            Assert.Equal(GameObject.Find(numbers).transform.position, seven.transform.position);
            Assert.Equal(1, Count("Food Effect(Clone)"));
            Assert.Equal(0, Count("Ground Effect(Clone)"));
            // The food is destroyed within 0.2 s of the catch.
            Host.Run(0.2f);
            Assert.DoesNotContain(food, Host.Objects);
        }
    }

    [Fact]
    public void MetalOnThePlateLeavesTheGroundEffect()
    {
        StartMatch();
        Host.Run(5.1f);
        var metal = GameObject.FindWithTag("Metal");
        Hit(metal, GameObject.Find("Plate"));
        Assert.Equal(1, Count("Ground Effect(Clone)"));
        Host.Run(0.2f);
        Assert.DoesNotContain(metal, Host.Objects);
    }

    [Fact]
    public void MetalOnAMicrowaveShocksItsPlayerAndCostsPointsDownToZero()
    {
        StartMatch();
        var red = game.redPlayer;
        // 15 minus 10 leaves 5, and the next shock takes 5 down to 0 instead of going negative.
        game.scoreManager.redScore = 15;
        Host.Run(5.1f);
        Hit(GameObject.FindWithTag("Metal"), red.microwave_p1);
        Assert.Equal("5", game.scoreManager.redScoreUI.text);
        Assert.False(red.canMove);
        Assert.True(red.shockParticleRed.activeSelf);
        // The shocked player is pushed back along -z at standardPunishForce and frozen for
        // standardLengthTime with its shock particles showing.
        Assert.Equal(-red.standardPunishForce, red.rb_Red.velocity.z);
        Assert.Equal(1, Count("10(Clone)"));
        Host.Run(red.standardLengthTime);
        Assert.True(red.canMove);
        Assert.False(red.shockParticleRed.activeSelf);

        Host.Run(3f);
        Hit(GameObject.FindWithTag("Metal"), red.microwave_p1);
        Assert.Equal("0", game.scoreManager.redScoreUI.text);

        Host.Run(5f);
        var metal = GameObject.FindWithTag("Metal");
        // Metal touching the player instead of the microwave gives no shock or penalty number, but
        // it is still destroyed.
        Hit(metal, red.gameObject);
        Assert.True(red.canMove);
        Assert.Equal(0, Count("10(Clone)"));
        Host.Run(0.2f);
        Assert.DoesNotContain(metal, Host.Objects);
    }

    [Fact]
    public void AxesMoveAndTurnAPlayerAndResetWaitsForItsCooldown()
    {
        var red = game.redPlayer;
        var start = red.transform.position;
        Host.SetAxis("Horizontal_P1", 1f);
        Host.Run(1f);
        // Before the round starts, the axes do not move the player.
        Assert.Equal(start, red.transform.position);

        StartMatch();
        var from = red.transform.position;
        Host.SetAxis("Vertical_P1", 1f);
        Host.SetAxis("LookAround_P1", 1f);
        Host.Run(1f);
        // With Vertical_P1 at 1 for one second, the player moves moveSpeed units along both -x and
        // -z, and the microwave follows its position.
        Near(from + new Vector3(-red.moveSpeed, 0f, -red.moveSpeed), red.transform.position);
        Near(red.transform.position, red.microwave_p1.transform.position);
        // LookAround turns only the microwave: a rotation y of sin(rotateSpeed/2 in radians) means
        // a yaw of rotateSpeed degrees over the second, while the player itself stays unrotated.
        Assert.Equal(MathF.Sin(red.rotateSpeed / 2f * MathF.PI / 180f), red.microwave_p1.transform.rotation.y, 3);
        Assert.Equal(Quaternion.identity, red.transform.rotation);

        Press("ResetPosition_P1");
        // The first press leaves the player where it moved; the press half a second later puts it
        // back at its start and straightens the microwave.
        Assert.NotEqual(start, red.transform.position);
        Host.Run(0.5f);
        Press("ResetPosition_P1");
        Assert.Equal(start, red.transform.position);
        Assert.Equal(Quaternion.identity, red.microwave_p1.transform.rotation);
    }

    [Fact]
    public void DoorButtonsTurnTheirDoorsOnlyWhileTheRoundRuns()
    {
        var door1 = GameObject.Find("Door 1").transform;
        var door2 = GameObject.Find("Door 2").transform;
        // sin(π/4) is the quaternion z of a 90-degree turn about z, so one press swings a door 90
        // degrees and the next brings it back to w of 1.
        var open = MathF.Sin(MathF.PI / 4f);
        Press("OpenDoor_P1");
        // Before the round starts, the door button does nothing.
        Assert.Equal(Quaternion.identity, door1.rotation);

        StartMatch();
        Press("OpenDoor_P1");
        Assert.Equal(open, door1.rotation.z, 4);
        Assert.Equal(Quaternion.identity, door2.rotation);
        Press("OpenDoor_P1");
        Assert.Equal(1f, door1.rotation.w, 4);
        Press("OpenDoor_P2");
        Assert.Equal(open, door2.rotation.z, 4);
    }
}
