/*
 * Checks the effect components against the loaded scene, reading results from printed log lines,
 * counted clones and component fields after stepping frames through Host. Each test starts from
 * the scene built by the SceneTest constructor, so nothing carries over from one test into the
 * next.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
    [Fact]
    public void MusicPlaysTheMenuClipAndSpawnsTheGameOverSoundOnce()
    {
        var music = Find<BackgrounMusicManager>("Music");
        music.PlayMenuMusic();
        Assert.Equal(1, Printed("[sound] Music plays menuMusic at volume 1"));
        music.PlayGameOverMusic();
        // The second call must print no second stop line and spawn no second clone, so both counts
        // of one show that the repeat is ignored.
        music.PlayGameOverMusic();
        Assert.Equal(1, Printed("[sound] Music stops menuMusic"));
        Assert.Equal(1, Count("Game Over Sound(Clone)"));
    }

    [Fact]
    public void CameraShakeStaysWithinTheAmountAndReturns()
    {
        var shake = Camera.main.GetComponent<CameraShake>();
        shake.Shake(0.5f, 1f);
        Host.Frame(Host.FrameSeconds);
        var moved = shake.transform.position - shake.startPosition;
        Assert.NotEqual(shake.startPosition, shake.transform.position);
        Assert.InRange(moved.x, -0.5f, 0.5f);
        Assert.InRange(moved.y, -0.5f, 0.5f);
        // One more second after the first frame carries past the shake, and by then the camera
        // must be exactly back at startPosition.
        Host.Run(1f);
        Assert.Equal(shake.startPosition, shake.transform.position);
    }

    [Fact]
    public void PlayerStatusNeverGoesBelowZeroAndSoundsEachNewLead()
    {
        game.redPlayer.TakeFood();
        Assert.Equal("7", game.red.currentScoreUI.text);
        Assert.Equal(1, Printed("sfx 15"));
        game.redPlayer.TakeFood();
        // A second pickup while red already leads must not print the line again; only blue's later
        // pickup adds the second one.
        Assert.Equal(1, Printed("sfx 15"));
        game.red.Losecore(20);
        // Losing 20 from 7 clamps the shown score at 0 rather than going negative.
        Assert.Equal("0", game.red.currentScoreUI.text);
        game.bluePlayer.TakeFood();
        Assert.Equal("7", game.blue.currentScoreUI.text);
        Assert.Equal(2, Printed("sfx 15"));
    }

    [Fact]
    public void APlayerTouchingTheFriendPlaysItsSound()
    {
        var friend = GameObject.Find("Friend");
        Hit(friend, GameObject.Find("Plate"));
        Assert.Equal(0, Printed("sfx 11"));
        Hit(friend, game.bluePlayer.gameObject);
        Assert.Equal(1, Printed("sfx 11"));
    }

    [Fact]
    public void ANumberPopsUpAndGoesAfterItsLifetime()
    {
        var numbers = Find<NumberSpawn>("RedNumbers");
        numbers.SpawnNumber(5);
        numbers.SpawnNumber(10);
        Host.Frame(Host.FrameSeconds);
        // Two spawns leave only one clone after a frame, and it is the newer 10.
        var ten = Assert.Single(Host.Objects, o => o.name.EndsWith("(Clone)"));
        Assert.Equal("10(Clone)", ten.name);
        // The clone starts moving straight up at its NumberBehaviour's jumpForce.
        Assert.Equal(ten.GetComponent<NumberBehaviour>().jumpForce, ten.GetComponent<Rigidbody>().velocity.y);
        Host.Run(ten.GetComponent<Lifetime>().lifetime + 0.1f);
        Assert.DoesNotContain(ten, Host.Objects);
    }
}
