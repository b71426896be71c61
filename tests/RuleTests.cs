/*
 * Checks the refusals and branches behind the features, again starting each test from the Intro
 * that the GameTest boot reaches. It covers when intro music may start, the tutorial skip,
 * spending limits, silencing of effect sounds, which drags merge, go to battle or snap back,
 * spawning limits, and the rule that ad rewards are given once and only for a shown ad. Timings
 * and positions follow the same conventions as FeatureTests.
 */
using System.Linq;
using System.Reflection;
using MergeAndRun;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches the game rests on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void Intro_music_waits_needs_music_on_and_is_not_started_twice()
    {
        Load(Scene_Manager.SceneType.Intro);
        // The boot already played intro once, and reloading Intro while it plays does not start it
        // again.
        Assert.Equal(1, Played("intro"));

        MergeAndRun_Manager.Audio_Manager.Intro_Stop();
        // After a stop, the reload does not start the music within its own 0.05 s; it starts only
        // after a further 0.05 s.
        Load(Scene_Manager.SceneType.Intro);
        Assert.False(AudioController.IsPlaying("intro"));
        EngineHost.Run(0.05f);
        Assert.True(AudioController.IsPlaying("intro"));

        MergeAndRun_Manager.Audio_Manager.Intro_Stop();
        GamePreference_Manager.SetIsMusicSound(false);
        // Force_Start runs after music is turned off, so the Audio_Manager picks up that setting
        // before Intro is reloaded; neither intro nor BGM then plays, which leaves the counts at 2
        // and 0.
        MergeAndRun_Manager.Audio_Manager.Force_Start();
        Load(Scene_Manager.SceneType.Intro);
        EngineHost.Run(0.1f);
        MergeAndRun_Manager.Audio_Manager.BGM_Play();
        Assert.Equal(2, Played("intro"));
        Assert.Equal(0, Played("BGM"));
    }

    [Fact]
    public void A_cleared_tutorial_skips_to_the_lobby()
    {
        // With the tutorial cleared, skipping the intro leads to Lobby rather than the Tutorial
        // scene that the intro's end reaches otherwise.
        GamePreference_Manager.SetIsTutorialClear(true);

        GameObject.Find("Intro_Manager").GetComponent<Intro_Manager>().Skip_Intro();
        EngineHost.Run(0.05f);

        Assert.Equal(Scene_Manager.SceneType.Lobby, MergeAndRun_Manager.Scene_Manager.Current_SceneType);
    }

    [Fact]
    public void Spending_more_than_the_balance_is_refused()
    {
        GameUtils.AddUserCoin(300);

        // 301 exceeds the balance of 300, so the spend is refused and nothing is deducted.
        Assert.False(GameUtils.UseUserCoin(301));
        Assert.Equal(300, GameUtils.UserCoin());
    }

    [Fact]
    public void Every_effect_is_silent_with_effects_off()
    {
        GamePreference_Manager.SetIsEffectSound(false);
        Audio_Manager audio = MergeAndRun_Manager.Audio_Manager;
        audio.Force_Start();
        AudioController.History.Clear();

        string[] notEffects = { "Force_Start", "BGM_Play", "BGM_Stop", "Intro_Play", "Intro_Stop" };
        // Every public method declared on Audio_Manager, except the five music and control
        // methods, is called by reflection. Methods that take parameters get the single argument
        // 1, so each must accept one int.
        foreach (MethodInfo effect in typeof(Audio_Manager).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            if (!notEffects.Contains(effect.Name))
                effect.Invoke(audio, effect.GetParameters().Length == 0 ? null : new object[] { 1 });
        }

        Assert.False(audio.isEffect);
        Assert.Empty(AudioController.History);
    }

    [Fact]
    public void Creatures_of_different_levels_or_at_the_top_level_do_not_merge()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        GamePlay_Manager.Merge_Manager.Make_Devil_Booster(2);
        GamePlay_Manager.Merge_Manager.Make_Devil_Booster(9);
        GamePlay_Manager.Merge_Manager.Make_Devil_Booster(9);
        Vector3 levelOne = Place(Devils()[0], -200, -100);
        Vector3 levelTwo = Place(Devils()[1], 0, -100);
        Vector3 levelNine = Place(Devils()[2], -200, -300);
        Vector3 otherNine = Place(Devils()[3], 0, -300);

        Drag(levelOne, levelTwo);
        Drag(levelNine, otherNine);

        // Levels are sorted so the check does not depend on list order. Level 1 onto level 2
        // differs, and two level-9 creatures are at the top level, so nothing merges.
        Assert.Equal(new[] { 1, 2, 9, 9 }, Devils().Select(devil => devil.devilLevel).OrderBy(level => level));
        Assert.Equal(0, Played("merge"));
    }

    [Fact]
    public void A_drop_on_a_creatures_larger_area_merges()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        GamePlay_Manager.Merge_Manager.Make_Devil_Booster(1);
        Vector3 from = Place(Devils()[0], -200, -100);
        Place(Devils()[1], 0, -100);

        // The drop lands 40 units right of the target's centre yet still merges, and the merged
        // creature takes the drop position.
        Drag(from, new Vector3(40, -100, 0));

        Assert.Equal(2, Devils().Single().devilLevel);
        Assert.Equal(new Vector3(40, -100, 0), Devils().Single().transform.position);
    }

    [Fact]
    public void Spawning_stops_at_the_maximum_and_at_the_end()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        EngineHost.Run(44);
        Assert.Equal(GamePlaydatas.MAX_DEVIL_COUNT, Devils().Count);
        // Every creature after the first three has a level from 1 to 5.
        Assert.All(Devils().Skip(3), devil => Assert.InRange(devil.devilLevel, 1, 5));

        Drag(Place(Devils().First(devil => devil.devilLevel == 1), 0, 200), new Vector3(0, 400, 0));
        GamePlay_Manager.GamePlay_State = GAMEPLAY_STATE.END;
        EngineHost.Run(8);
        // One creature leaves for battle, and END is set before the next cycle, so 8 s pass
        // without a refill.
        Assert.Equal(GamePlaydatas.MAX_DEVIL_COUNT - 1, Devils().Count);
    }

    [Fact]
    public void Drops_outside_the_merge_area_that_cannot_go_to_battle_snap_back()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        GamePlay_Manager.Merge_Manager.Make_Devil_Booster(2);
        GamePlay_Manager.Merge_Manager.Make_Devil_Booster(1);
        Vector3 levelOne = Place(Devils()[0], -200, -100);
        Vector3 levelTwo = Place(Devils()[1], 0, -100);
        Vector3 otherOne = Place(Devils()[2], 200, -100);

        // The level-2 creature is refused by the battle because the battle level is 1, the drop at
        // y = -600 lies outside the merge area, and after END even a same-level merge is refused.
        // All three snap back with a merge-fail sound.
        Drag(levelTwo, new Vector3(0, 400, 0));
        Drag(levelOne, new Vector3(-200, -600, 0));
        GamePlay_Manager.GamePlay_State = GAMEPLAY_STATE.END;
        Drag(levelOne, otherOne);

        Assert.Equal(new[] { levelOne, levelTwo, otherOne }, Devils().OrderBy(devil => devil.transform.position.x).Select(devil => devil.transform.position));
        Assert.Equal(1, GamePlay_Manager.Battle_Manager.Devil_Level);
        Assert.Equal(3, Played("mergefail"));
    }

    [Fact]
    public void A_reward_is_given_once_and_only_for_a_shown_ad()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        GamePlay_Manager.GamePlay_State = GAMEPLAY_STATE.END;
        AdsManager ads = MergeAndRun_Manager.AdsManager;
        ads._rewardType = RewardType.Revival;

        ads.PlayRewardVideo();
        // Any result other than "0" grants nothing, so the game stays at END.
        ads.HandleShowResult("1");
        Assert.Equal(GAMEPLAY_STATE.END, GamePlay_Manager.GamePlay_State);

        ads.HandleShowResult("0");
        // A repeated "0" must not grant the revival twice: after 1.1 s the board holds the first
        // creature plus exactly one batch of continue spawns.
        ads.HandleShowResult("0");
        EngineHost.Run(1.1f);
        Assert.Equal(1 + GamePlaydatas.ContinueSpawnDevilCount, Devils().Count);

        ads._rewardType = RewardType.Exit;
        ads.PlayRewardVideo();
        // An Exit reward loads Lobby once the ad is shown.
        ads.HandleShowResult("0");
        EngineHost.Run(0.05f);
        Assert.Equal(Scene_Manager.SceneType.Lobby, MergeAndRun_Manager.Scene_Manager.Current_SceneType);
    }

    [Fact]
    public void An_interstitial_stops_the_music()
    {
        MergeAndRun_Manager.Audio_Manager.BGM_Play();

        MergeAndRun_Manager.AdsManager.PlayInterstitial();

        Assert.False(AudioController.IsPlaying("BGM"));
    }

    [Fact]
    public void Boosters_show_the_level_up_effect_only_when_adding_levels_and_spawn_nothing_after_the_end()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        Merge_Manager merge = GamePlay_Manager.Merge_Manager;

        // Adding zero levels gives a level-2 creature with no levelup effect.
        merge.Make_Devil_Booster(2, 0, new Vector3(0, -100, 0));
        Assert.Equal(2, Devils().Last().devilLevel);
        Assert.Null(GameObject.Find("levelup"));

        GamePlay_Manager.GamePlay_State = GAMEPLAY_STATE.END;
        // After END, neither booster call spawns anything or shows the effect, so the count stays
        // at 2.
        merge.Make_Devil_Booster(3);
        merge.Make_Devil_Booster(2, 1, new Vector3(0, -100, 0));
        Assert.Equal(2, Devils().Count);
        Assert.Null(GameObject.Find("levelup"));
    }
}
