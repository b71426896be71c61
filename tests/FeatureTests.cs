/*
 * Drives each game feature end to end through the GameTest base, so every test begins in Intro
 * after a fresh Title boot. The managers are reached through the MergeAndRun_Manager statics, and
 * simulated time is advanced with EngineHost.Run. Results are read back through GameObject.Find,
 * AudioController.History, the devil count text and saved preferences. Most Run durations are
 * chosen to land just before or just after a spawn, animation or scene load, so changing game
 * timings means retuning them.
 */
using System.Globalization;
using System.Linq;
using MergeAndRun;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, as the game joins its parts.</summary>
public class FeatureTests : GameTest
{
    /// <summary>
    /// The constructor has already booted Title and run 0.1 s, so this only checks what that boot
    /// left behind: static manager references that match the scene objects, frame rate and sleep
    /// settings, and a move on to Intro.
    /// </summary>
    [Fact]
    public void Boot_finds_the_managers_keeps_them_and_loads_Intro()
    {
        Assert.Same(GameObject.Find("Scene_Manager").GetComponent<Scene_Manager>(), MergeAndRun_Manager.Scene_Manager);
        Assert.Same(GameObject.Find("AdsMgr").GetComponent<AdsManager>(), MergeAndRun_Manager.AdsManager);
        Assert.Same(GameObject.Find("Audio_Manager").GetComponent<Audio_Manager>(), MergeAndRun_Manager.Audio_Manager);
        Assert.Same(GameObject.Find("MWPlatformService").GetComponent<MWPlatformService>(), MergeAndRun_Manager.MWPlatformService);
        Assert.Same(GameObject.Find("IRVManager").GetComponent<IRVManager>(), MergeAndRun_Manager.IRVManager);
        Assert.Same(GameObject.Find("Protocol_Set").GetComponent<Protocol_Set>(), MergeAndRun_Manager.Protocol_Set);
        Assert.Equal("US_Font", MergeAndRun_Manager.US_Font.name);
        Assert.Equal("KO_Font", MergeAndRun_Manager.KO_Font.name);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(Scene_Manager.SceneType.Intro, MergeAndRun_Manager.Scene_Manager.Current_SceneType);
        Assert.NotNull(GameObject.Find("Intro_Manager"));
        // MergeAndRun_Manager is still found after Title was replaced by Intro, so it survives
        // scene loads.
        Assert.NotNull(GameObject.Find("MergeAndRun_Manager"));
    }

    /// <summary>
    /// The intro music and the user_date key are checked before any step, so both are set during
    /// the boot into Intro.
    /// </summary>
    [Fact]
    public void Intro_plays_its_music_stamps_the_date_and_its_end_loads_Tutorial()
    {
        Assert.True(AudioController.IsPlaying("intro"));
        Assert.True(PlayerPrefs.HasKey("user_date"));

        // Calling the animation completion handler directly ends the intro without waiting for the
        // animation; the 0.05 s run lets the resulting scene load finish.
        GameObject.Find("Intro_Anim").GetComponent<Intro_Anim_Complete>().Intro_Anim_Complete_();
        EngineHost.Run(0.05f);

        Assert.False(AudioController.IsPlaying("intro"));
        Assert.Equal(Scene_Manager.SceneType.Tutorial, MergeAndRun_Manager.Scene_Manager.Current_SceneType);
        // Intro_Manager belongs to the Intro scene, so its absence shows Intro was unloaded rather
        // than kept.
        Assert.Null(GameObject.Find("Intro_Manager"));
    }

    [Fact]
    public void LoadScene_loads_each_scene_and_keeps_the_previous_one()
    {
        Scene_Manager.SceneType before = Scene_Manager.SceneType.Intro;
        // The loop starts from Intro because the boot ends there, so the first expected previous
        // scene is Intro. Each loaded scene then becomes the next one's previous: loading Lobby
        // gives previous Intro, and loading GamePlay then gives previous Lobby.
        foreach (Scene_Manager.SceneType scene in new[] { Scene_Manager.SceneType.Lobby, Scene_Manager.SceneType.GamePlay, Scene_Manager.SceneType.Tutorial, Scene_Manager.SceneType.GDPR, Scene_Manager.SceneType.Intro, Scene_Manager.SceneType.Title })
        {
            MergeAndRun_Manager.Scene_Manager.LoadScene(scene);
            EngineHost.Run(1 / 60f);
            Assert.Equal(scene, MergeAndRun_Manager.Scene_Manager.Current_SceneType);
            // Before_Scene is a non-public instance field, so it is read through the Field
            // reflection helper.
            Assert.Equal(before, Field<Scene_Manager.SceneType>(MergeAndRun_Manager.Scene_Manager, "Before_Scene"));
            // GamePlay_Manager must exist only while GamePlay is loaded and be gone after every
            // other load.
            Assert.Equal(scene == Scene_Manager.SceneType.GamePlay, GameObject.Find("GamePlay_Manager") != null);
            before = scene;
        }
    }

    [Fact]
    public void A_label_shows_its_text_in_the_device_language()
    {
        Load(Scene_Manager.SceneType.Lobby);

        Text label = GameObject.Find("Label").GetComponent<Text>();
        Assert.Equal("Play", label.text);
        Assert.Same(MergeAndRun_Manager.US_Font, label.font);

        // The language is read when the scene loads, so Lobby is reloaded after the change before
        // the label is looked up again.
        Application.systemLanguage = SystemLanguage.Korean;
        Load(Scene_Manager.SceneType.Lobby);
        label = GameObject.Find("Label").GetComponent<Text>();
        Assert.Equal("게임 시작", label.text);
        Assert.Same(MergeAndRun_Manager.KO_Font, label.font);
    }

    [Fact]
    public void Settings_are_saved_with_their_defaults()
    {
        // These are the values before anything is saved; the device ID falls back to the
        // platform's unique device ID.
        Assert.True(GamePreference_Manager.GetIsMusicSound());
        Assert.True(GamePreference_Manager.GetIsEffectSound());
        Assert.False(GamePreference_Manager.GetIsTutorialClear());
        Assert.False(GamePreference_Manager.GetIsGDPR());
        Assert.Equal(MWPlatformService.GetUniqueDeviceId(), GamePreference_Manager.GetDeviceID());

        GamePreference_Manager.SetIsMusicSound(false);
        GamePreference_Manager.SetIsTutorialClear(true);
        GamePreference_Manager.SetDeviceID("device-1");
        GamePreference_Manager.SetBestRecord(120);

        // Saving the music setting also updates the GamePlaydatas static flag, which other code
        // reads directly.
        Assert.False(GamePlaydatas.IS_MUSIC_SOUND);
        Assert.False(GamePreference_Manager.GetIsMusicSound());
        Assert.True(GamePreference_Manager.GetIsTutorialClear());
        Assert.Equal("device-1", GamePreference_Manager.GetDeviceID());
        Assert.Equal(120, GamePreference_Manager.GetBestRecord());
    }

    [Fact]
    public void Coins_are_added_and_spent_and_numbers_get_separators()
    {
        // From the reset balance, adding 1500 and spending 500 leaves 1000.
        GameUtils.AddUserCoin(1500);
        Assert.True(GameUtils.UseUserCoin(500));
        Assert.Equal(1000, GameUtils.UserCoin());

        // The culture is fixed so the expected group separator is a comma on any host.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Equal("0", GameUtils.InsertCommaInt(0));
        Assert.Equal("1,234,567", GameUtils.InsertCommaInt(1234567));
        Assert.Equal("0", GameUtils.InsertCommaLong(0));
        // This value exceeds int.MaxValue (2,147,483,647), which is why the long overload is
        // checked separately.
        Assert.Equal("9,876,543,210", GameUtils.InsertCommaLong(9876543210L));
    }

    [Fact]
    public void SpawnPrefab_places_an_instance_and_DespawnPrefab_returns_it_once()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        Transform parent = GameObject.Find("Effect_Set").transform;

        Transform effect = GameUtils.SpawnPrefab("levelup", parent, new Vector3(5, 6, 0), new Vector3(2, 2, 2));
        Assert.True(effect.gameObject.activeSelf);
        Assert.Same(parent, effect.parent);
        Assert.Equal(new Vector3(5, 6, 0), effect.position);
        Assert.Equal(new Vector3(2, 2, 2), effect.localScale);

        // Despawning deactivates the instance and moves it back under the PoolManager object.
        GameUtils.DespawnPrefab(effect);
        Assert.False(effect.gameObject.activeSelf);
        Assert.Equal("PoolManager", effect.parent.name);

        // After the instance is moved back under Effect_Set by hand, a second despawn leaves it
        // there, so an instance that is already despawned is not returned to the pool again.
        effect.SetParent(parent);
        GameUtils.DespawnPrefab(effect);
        Assert.Same(parent, effect.parent);
    }

    [Fact]
    public void Sounds_follow_the_flags_and_levels_map_to_voices()
    {
        Audio_Manager audio = MergeAndRun_Manager.Audio_Manager;
        audio.BGM_Play();
        // A second BGM_Play while the music is playing must not restart it; History records only
        // one play.
        audio.BGM_Play();
        Assert.True(AudioController.IsPlaying("BGM"));
        Assert.Equal(1, Played("BGM"));
        audio.BGM_Stop();
        Assert.False(AudioController.IsPlaying("BGM"));

        AudioController.History.Clear();
        // Levels 0 through 11 are checked, but only 1 to 10 produce a voice, zero-padded as vox_01
        // to vox_10; 0 and 11 play nothing.
        for (int level = 0; level <= 11; level++)
            audio.Devil_Spawn_Level_Check(level);
        Assert.Equal(Enumerable.Range(1, 10).Select(level => "vox_" + level.ToString("00")), AudioController.History);
    }

    [Fact]
    public void A_reward_video_stops_the_music_asks_the_sdk_and_rewards_by_type()
    {
        // The TapTapDevice event carrying the device model was sent during boot, before GamePlay
        // is loaded.
        Assert.Contains(AnalyticsEvent.Sent, sent => sent.Key == "TapTapDevice" && sent.Value["deviceModel"].Equals(SystemInfo.deviceModel));
        Load(Scene_Manager.SceneType.GamePlay);
        GamePreference_Manager.SetUserCoin(300);
        GamePreference_Manager.SetBestRecord(42);
        GamePlaydatas.isRewardVideo_Bonus = false;
        AdsManager ads = MergeAndRun_Manager.AdsManager;
        MergeAndRun_Manager.Audio_Manager.BGM_Play();

        ads._rewardType = RewardType.Bonus;
        ads.PlayRewardVideo();

        Assert.False(AudioController.IsPlaying("BGM"));
        Assert.Equal(1, SigMobAD.Requests);
        var showAd = AnalyticsEvent.Sent.Last();
        Assert.Equal("ShowAd", showAd.Key);
        Assert.Equal(300, showAd.Value["Coin"]);
        Assert.Equal(42, showAd.Value["BestScore"]);
        // The bonus flag is still false after the request; it is set only once a show result
        // arrives.
        Assert.False(GamePlaydatas.isRewardVideo_Bonus);

        // A result of "0" counts as a shown ad and grants the reward chosen by _rewardType.
        ads.HandleShowResult("0");
        Assert.True(GamePlaydatas.isRewardVideo_Bonus);
    }

    [Fact]
    public void The_board_spawns_a_first_creature_then_one_each_gauge_cycle()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        Assert.Single(Devils());
        Assert.Equal(1, Devils()[0].devilLevel);
        Assert.Equal("1 / 10", CountText());
        // The first creature spawns on load at level 1, together with its spawn animation object.
        Assert.True(GameObject.Find("devil_spawn_anim").activeInHierarchy);

        // At 3.9 s no gauge cycle has completed yet, and the spawn animation object has been
        // removed.
        EngineHost.Run(3.9f);
        Assert.Single(Devils());
        Assert.Null(GameObject.Find("devil_spawn_anim"));

        // By 8.1 s in total, two gauge cycles have completed, each spawning one level-1 creature
        // and playing devilspawn and vox_01 once.
        EngineHost.Run(4.2f);
        Assert.Equal(new[] { 1, 1, 1 }, Devils().Select(devil => devil.devilLevel));
        Assert.Equal("3 / 10", CountText());
        Assert.Equal(2, Played("devilspawn"));
        Assert.Equal(2, Played("vox_01"));
    }

    [Fact]
    public void Dragging_a_creature_onto_one_of_its_level_merges_them_at_the_drop()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        // 8.1 s gives the three level-1 creatures that the previous test established.
        EngineHost.Run(8.1f);
        Vector3 from = Place(Devils()[0], -100, -100);
        Vector3 target = Place(Devils()[1], 100, -100);
        Merge_Devil other = Devils()[2];
        Vector3 away = Place(other, -200, -300);

        Drag(from, target);

        // The dragged creature and its target become one level-2 creature at the target's
        // position, and the count drops from 3 to 2.
        Assert.Equal(new[] { 1, 2 }, Devils().Select(devil => devil.devilLevel));
        Assert.Equal(target, Devils()[1].transform.position);
        Assert.Equal("2 / 10", CountText());
        Assert.Equal(1, Played("merge"));
        Assert.Equal(1, Played("vox_02"));

        // A drop on empty ground inside the merge area just moves the creature there, with no
        // merge-fail sound.
        Drag(away, new Vector3(0, 50, 0));
        Assert.Equal(new Vector3(0, 50, 0), other.transform.position);
        Assert.Equal(0, Played("mergefail"));
    }

    [Fact]
    public void A_creature_of_the_battle_level_sent_to_battle_levels_it_up()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        // 40 s fills the board to 10 of 10.
        EngineHost.Run(40);
        Assert.Equal("10 / 10", CountText());
        Merge_Devil sent = Devils().First(devil => devil.devilLevel == 1);

        // A drop at y = 400 sends the creature to battle; because its level matches the battle
        // level, the creature is deactivated and the battle level rises from 1 to 2.
        Drag(Place(sent, 0, 200), new Vector3(0, 400, 0));

        Assert.False(sent.gameObject.activeSelf);
        Assert.Equal(2, GamePlay_Manager.Battle_Manager.Devil_Level);
        Assert.Equal(1, Played("level_up"));
        Assert.Equal("9 / 10", CountText());
        // With a slot free again, the next gauge cycle refills the board.
        EngineHost.Run(4.1f);
        Assert.Equal("10 / 10", CountText());
    }

    [Fact]
    public void Boosters_spawn_creatures_and_a_scare_reaches_every_creature()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        Merge_Manager merge = GamePlay_Manager.Merge_Manager;

        merge.Make_Devil_Booster(3);
        // The second argument adds levels, so 2 + 1 gives a level-3 creature at the given
        // position; the one-argument call places its creature at a random x between -300 and 300.
        merge.Make_Devil_Booster(2, 1, new Vector3(10, -20, 0));

        Assert.Equal(new[] { 1, 3, 3 }, Devils().Select(devil => devil.devilLevel));
        Assert.InRange(Devils()[1].transform.position.x, -300, 300);
        Assert.Equal(new Vector3(10, -20, 0), Devils()[2].transform.position);
        Assert.True(GameObject.Find("levelup").activeInHierarchy);
        // The levelup effect is gone after 1.05 s, so it despawns itself.
        EngineHost.Run(1.05f);
        Assert.Null(GameObject.Find("levelup"));

        merge.Set_Merge_Devils_Scare();
        Assert.All(Devils(), devil => Assert.Contains("Scare", devil.GetComponent<Animator>().Triggers));
    }

    [Fact]
    public void A_revival_continues_with_five_level_one_creatures_and_resumes_spawning()
    {
        Load(Scene_Manager.SceneType.GamePlay);
        // After 4.1 s there are two creatures. The game is then set to END, and another 4.1 s
        // passes without a spawn.
        EngineHost.Run(4.1f);
        GamePlay_Manager.GamePlay_State = GAMEPLAY_STATE.END;
        EngineHost.Run(4.1f);
        AdsManager ads = MergeAndRun_Manager.AdsManager;
        ads._rewardType = RewardType.Revival;

        ads.PlayRewardVideo();
        // The revival reward returns the game to PLAY and adds its creatures one after another: 2
        // at once, 3 after 0.21 s, and 7 (five added, all level 1) after 1.01 s. Normal gauge
        // spawning then resumes, giving 8.
        ads.HandleShowResult("0");

        Assert.Equal(GAMEPLAY_STATE.PLAY, GamePlay_Manager.GamePlay_State);
        Assert.Equal(2, Devils().Count);
        EngineHost.Run(0.21f);
        Assert.Equal(3, Devils().Count);
        EngineHost.Run(0.8f);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1 }, Devils().Select(devil => devil.devilLevel));
        EngineHost.Run(3.2f);
        Assert.Equal(8, Devils().Count);
    }
}
