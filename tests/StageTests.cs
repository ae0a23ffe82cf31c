/*
 * Drives the stage one key line at a time and checks walking, jumping, the enemies, the pickups,
 * the camera and the scene changes against positions worked out from the layout that Program
 * builds. Space in a test's first line asks for the stage, which loads at the end of that frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : Play
{
    /// <summary>
    /// The distance walked per frame is a multiple of 1/64, so exact positions can be compared with
    /// Assert.Equal.
    /// </summary>
    private const float WalkStep = 5f / 64f;

    [Fact]
    public void Walks_jumps_falls_and_stops_at_the_wall()
    {
        Step("Space", "", "D 20");
        Animator animator = Find<PlayerMovement>().GetComponent<Animator>();
        // 20 steps from the spawn give -18 + 20 * 5/64 = -16.4375.
        Assert.Equal(new Vector3(-18f + 20 * WalkStep, 1f, 0f), PlayerAt);
        Assert.Equal(1f, Find<PlayerMovement>().transform.localScale.x);
        Assert.True(animator.GetBool("Walking"));

        Step("W", " 10");
        Assert.True(animator.GetBool("Jumping"));
        Assert.True(PlayerAt.y > 1f);
        Step(" 40");
        Assert.True(animator.GetBool("Falling"));
        Step(" 40");
        Assert.Equal(1f, PlayerAt.y);
        Assert.False(animator.GetBool("Falling") || animator.GetBool("Walking"));

        // Left over the sliders, off the ledge onto the ice one lower, and against the wall.
        Step("A 150");
        Assert.Equal(-1f, Find<PlayerMovement>().transform.localScale.x);
        // A centre at y 0 puts the player's feet on the ice top at y -1.
        Assert.Equal(0f, PlayerAt.y);
        float x = PlayerAt.x;
        Step("A 10");
        Assert.Equal(x, PlayerAt.x);
        // The wall's right edge is at x -30, half a player width from -29.5.
        Assert.True(x < -29f);
    }

    [Fact]
    public void A_block_hit_from_below_breaks()
    {
        // 83 steps put the player at x -11.515625, under the blocks on -12 to -10, before the jump
        // into them.
        Step("Space", "", "D 83", "W", " 5");
        Assert.Equal(1, Find<Gamemanager>().Destroyblock);
        Assert.Contains("play BreakBlock", Log.ToString());
        Assert.Equal(2, Engine.Objects.Count(o => o.GetComponent<Block>() != null));
        // The broken block is expected to be gone 13 frames later.
        Step(" 13");
        Assert.Equal(1, Engine.Objects.Count(o => o.GetComponent<Block>() != null));
        Step(" 30");
        Assert.Equal(1f, PlayerAt.y);
    }

    [Fact]
    public void The_attack_kills_a_sea_lion_and_a_dead_one_is_harmless()
    {
        Step("Space", "D 83", "W", " 40", "W", " 22", "D 12", " 30", "D 92", "F");
        GameObject lion = Named("Sealion");
        Assert.True(Find<PlayerMovement>().HitboxFront.activeInHierarchy);
        Assert.True(lion.GetComponent<Animator>().GetBool("Dead"));
        Assert.Equal(1, Find<Gamemanager>().Destroylion);
        Assert.Contains("play EnemyDead", Log.ToString());
        // The hitbox leaves the dead one and enters it again.
        Step("A", "D");
        // Entering the dead sea lion again does not count it twice.
        Assert.Equal(1, Find<Gamemanager>().Destroylion);

        // Walking into the dead sea lion costs no life.
        Step("D 20");
        Assert.Equal(3, Find<MainSceneManager>().Life);
        Step(" 44");
        Assert.False(lion.activeInHierarchy);
        Assert.False(Find<PlayerMovement>().HitboxFront.activeInHierarchy);

        // Held, F attacks once a second, and the first attack's end does not hide the second.
        Step("F 65");
        Assert.True(Find<PlayerMovement>().HitboxFront.activeInHierarchy);
    }

    [Fact]
    public void Jumping_into_the_bird_kills_it()
    {
        Step(ToNextFloor);
        Step(" 58", "W", " 10");
        Assert.True(Named("Bird").GetComponent<Animator>().GetBool("Dead"));
        Assert.Equal(1, Find<Gamemanager>().DestroyBird);
        Assert.Equal(3, Find<MainSceneManager>().Life);
    }

    [Fact]
    public void The_vegetable_is_picked_up()
    {
        // Twelve steps fall short of an overlap by 0.0625; the thirteenth reaches the vegetable.
        Step("Space", "A 13");
        Assert.Equal(1, Find<Gamemanager>().PickupVegi);
        Assert.Contains("play PickUp", Log.ToString());
        Step(" 7");
        Assert.Null(Find<Vegitable>());
    }

    [Fact]
    public void The_deadzone_kills_and_the_player_comes_back_on_the_spawn_point()
    {
        Step("Space", " 64", "D 160", " 64");
        Assert.Contains("play PlayerDead", Log.ToString());
        Assert.Equal(2, Find<MainSceneManager>().Life);
        Assert.False(Named("Life3").activeSelf);
        Step(" 128");
        // After 128 more frames, two seconds, the player is back on SpawnPoint.
        Assert.Equal(new Vector3(-18f, 1f, 0f), PlayerAt);
    }

    [Fact]
    public void Touching_a_live_sea_lion_costs_a_life_and_losing_the_last_ends_the_stage()
    {
        Step(ToNextFloor);
        // From x -5.5, 44 steps reach x -2.0625.
        Step("D 44");
        MainSceneManager main = Find<MainSceneManager>();
        bool[] shown = { true, true, true };
        for (int life = 2; life >= 0; life--)
        {
            // Each D 8 then A 12 walks into the sea lion and back out, so every touch is a new
            // trigger entry; Life3 is hidden first.
            Step("D 8", "A 12");
            shown[life] = false;
            Assert.Equal(life, main.Life);
            Assert.Equal(shown, new[] { main.Life1.activeSelf, main.Life2.activeSelf, main.Life3.activeSelf });
        }
        // The touch after the last life ends the stage.
        Step("D 8", "");
        Assert.True(Find<Gamemanager>().Losing);
        Assert.Equal("Finish", Engine.Scene);
    }

    [Fact]
    public void The_camera_steps_through_its_heights_then_follows()
    {
        // 52 steps reach x -13.9375, and |-13.9375 + 13| * 2 = 1.875 is below the summed widths of
        // 2, so this is the first overlap with ChangePositionCamera.
        Step("Space", "D 52");
        CameraControll camera = Find<CameraControll>();
        Assert.Equal(6.7f, camera.transform.position.y);
        for (int i = 0; i < 5; i++)
        {
            // A step left, to -14.015625, leaves the trigger (2.03125 > 2), and a step right
            // enters it again; five entries move five heights up the list, to 16.7.
            Step("A", "D");
        }
        Assert.Equal(16.7f, camera.transform.position.y);
        Step(" 150");
        Assert.Equal(50.4f, camera.transform.position.y);
    }

    [Fact]
    public void The_bear_walks_stomps_once_and_walks_on()
    {
        // 96 frames are 1.5 s of game time.
        Step("Space", " 96");
        Transform bear = Named("Bear").transform;
        Assert.Equal(12f, bear.position.x);
        Assert.Equal(4.7f, Find<CameraControll>().transform.position.y);
        Step(" 80");
        Assert.Equal(6.7f, Find<CameraControll>().transform.position.y);
        Assert.Equal(12f, bear.position.x);
        Step(" 64");
        Assert.InRange(bear.position.x, 12.1f, 15.9f);
        Step(" 128");
        Assert.Equal(16f, bear.position.x);
        Assert.Equal(6.7f, Find<CameraControll>().transform.position.y);
    }

    [Fact]
    public void Sliders_push_a_player_that_has_walked_and_ice_fires_the_slide()
    {
        // 135 steps reach x -7.453125, on RightSliderNormal, which spans -8 to -6.
        Step("Space", "D 135");
        foreach (string slider in new[] { "RightSliderNormal", "RightSlider" })
        {
            // The 24 pushed frames carry the player about 1.9 further, onto RightSlider.
            Step(slider == "RightSlider" ? " 24" : "");
            float x = PlayerAt.x;
            Step("");
            Assert.Equal(x + WalkStep, PlayerAt.x);
        }

        // Restarting clears every object and the clock, so the left sliders are tried from a fresh
        // spawn.
        Engine.Start("Start");
        Step("Space", "", "A 50");
        foreach (string slider in new[] { "LeftSliderNormal", "LeftSlider" })
        {
            Step(slider == "LeftSlider" ? " 20" : "");
            float x = PlayerAt.x;
            Step("");
            Assert.Equal(x - WalkStep, PlayerAt.x);
        }

        Step("A 100");
        Animator animator = Find<PlayerMovement>().GetComponent<Animator>();
        Assert.False(animator.GetBool("Slider"));
        // In this frame GetKeyUp reports A released, and only now is the Slider flag expected.
        Step("");
        Assert.True(animator.GetBool("Slider"));
    }

    [Fact]
    public void The_player_rides_the_cloud()
    {
        Step("Space", "D 140", " 40");
        Transform cloud = Named("Cloud").transform;
        Assert.Equal(cloud, Find<PlayerMovement>().transform.parent);
        // A child's world position is the cloud's plus its offset, so riding the cloud keeps this
        // difference.
        float offset = PlayerAt.x - cloud.position.x;
        Step(" 64");
        Assert.Equal(offset, PlayerAt.x - cloud.position.x);
        Assert.Equal(1f, PlayerAt.y);
    }

    [Theory]
    [InlineData(" 146")]
    [InlineData(" 58")]
    public void Hitting_the_goal_from_below_or_touching_it_wins(string wait)
    {
        Step(ToNextFloor);
        Step(wait, "W", " 60");
        Assert.True(Find<Gamemanager>().Wining);
        Assert.Equal("Finish", Engine.Scene);
    }
}
