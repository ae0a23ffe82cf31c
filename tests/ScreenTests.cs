/*
 * Plays the start and results screens end to end: stage selection, a win and a loss with their
 * points, a return to the start, and playing sounds by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Play
{
    /// <summary>
    /// After ToNextFloor, waiting 146 frames, jumping and waiting 60 more reaches the goal.
    /// </summary>
    private static readonly string[] ToWin = { " 146", "W", " 60" };

    [Fact]
    public void Arrows_step_and_wrap_the_stage_number_and_space_starts_the_stage()
    {
        Assert.Equal("Start Stage=02", Step("RightArrow"));
        // Empty lines release the arrow between presses, or GetKeyDown would not fire again.
        Assert.Equal("Start Stage=00", Step("", "RightArrow", "", "RightArrow"));
        Assert.Equal("Start Stage=03", Step("", "LeftArrow"));
        Step("Space");
        Assert.Equal("Stage1_1Player", Engine.Scene);
    }

    [Fact]
    public void A_win_shows_the_bonus_and_the_points()
    {
        Step(ToNextFloor);
        Gamemanager game = Find<Gamemanager>();
        // The counters are set by hand so that the points can be checked.
        game.PickupVegi = 1;
        game.DestroyBird = 2;
        game.Destroylion = 1;
        game.Destroyblock = 5;
        Step(ToWin);
        Assert.True(Named("Winanimation").activeSelf && Named("WinSound").activeSelf);
        Assert.False(Named("Loseanimation").activeSelf);
        // 6800 is the 3000 bonus plus 300, 1600, 400 and 1500.
        Assert.Equal("Finish StatusText=WINNING BounusText=3000 ScoreVegi=300 ScoreBird=1600 Scorelion=400 ScoreBlock=1500 TotalText=6800", Step(""));
    }

    [Fact]
    public void A_loss_shows_no_bonus()
    {
        Step(ToNextFloor);
        // Walks into the live sea lion four times, the last touch coming after the last life.
        Step("D 44", "D 8", "A 12", "D 8", "A 12", "D 8", "A 12", "D 8", " 2");
        Assert.True(Named("Loseanimation").activeSelf && Named("LoseSound").activeSelf);
        Assert.False(Named("Winanimation").activeSelf);
        Assert.Equal("Finish StatusText=No BounusText= ScoreVegi=0 ScoreBird=0 Scorelion=0 ScoreBlock=0 TotalText=0", Step(""));
    }

    [Fact]
    public void Space_on_the_results_starts_a_fresh_run_with_the_first_managers()
    {
        // One frame runs the start scene's Awake and Start before the managers are kept for
        // comparison.
        Step("");
        Gamemanager game = Find<Gamemanager>();
        AudioManager audio = Find<AudioManager>();
        Step(ToNextFloor);
        Step(" 58", "W", " 60");
        Assert.Equal(1, game.DestroyBird);
        // Back at Start, the same manager objects are expected, each alone and with its counters
        // reset.
        Step("Space", "");
        Assert.Equal("Start", Engine.Scene);
        Assert.False(game.Wining || game.Losing);
        Assert.Same(game, Find<Gamemanager>());
        Assert.Same(audio, Find<AudioManager>());
        Assert.Single(Engine.Objects, o => o.GetComponent<Gamemanager>() != null);
        Assert.Single(Engine.Objects, o => o.GetComponent<AudioManager>() != null);
        Assert.Equal(0, game.DestroyBird);
    }

    [Fact]
    public void The_audio_manager_plays_a_sound_by_name_and_ignores_an_unknown_one()
    {
        Step("");
        AudioManager audio = Find<AudioManager>();
        audio.Play("Nothing");
        audio.Play("PickUp");
        // The unknown name logs nothing; only the PickUp play is logged.
        Assert.Equal("play PickUp", Log.ToString().Trim());
        Sound sound = audio.sounds.First(s => s.name == "PickUp");
        Assert.Equal((sound.clip, 1f, 1f, false), (sound.source.clip, sound.source.volume, sound.source.pitch, sound.source.loop));
        // Each of the four sounds is expected to have its own source.
        Assert.Equal(4, audio.sounds.Select(s => s.source).Distinct().Count());
    }
}
