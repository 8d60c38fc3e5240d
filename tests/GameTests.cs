// One test a job of ../shared/jobs.md, run through the scripts as the example joins them, on the stand-ins;
// then the rules the jobs rest on. Assertions read what the stand-ins print and what PlayerPrefs holds.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor resets the shared static state
/// every time. Parallel runs are turned off because Engine, PlayerPrefs, Input and Console are
/// shared by all tests.
/// </summary>
public class GameTests
{
    /// <summary>
    /// These are line prefixes of the three banners as BannerView prints them, size then position.
    /// The two 250x50 banners sit top left and top right.
    /// </summary>
    const string Rectangle = "[admob] banner 300x250 BottomRight ", Left = "[admob] banner 250x50 TopLeft ", Right = "[admob] banner 250x50 TopRight ";
    /// <summary>
    /// These are the two button lines the result window prints: Replay shows the replay button and
    /// hides next, Next does the opposite.
    /// </summary>
    const string Replay = "[shown] Replay button\n[hidden] Next button", Next = "[hidden] Replay button\n[shown] Next button";
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Engine.Reset();
        // Output is redirected after Reset and kept for the whole test; Said cuts out each
        // action's share.
        Console.SetOut(output);
    }

    string Said(params string[] commands) => Said(() => Array.ForEach(commands, Game.Command));

    string Said(Action act)
    {
        // Said notes the buffer's length before the action and returns only what came after,
        // trimmed, so an action that prints nothing gives "".
        int start = output.GetStringBuilder().Length;
        act();
        return output.ToString().Substring(start).Trim();
    }

    /// <summary>
    /// Keys never set read as 0.
    /// </summary>
    static int[] Saved(params string[] keys) => keys.Select(PlayerPrefs.GetInt).ToArray();

    /// <summary>
    /// Single fails the test if the active scene holds no such script or more than one.
    /// </summary>
    static T Script<T>() => Engine.Behaviours.OfType<T>().Single();

    // Starts the game and waits through the splash into the main menu.
    string ToMenu()
    {
        Game.Start();
        // 4.1 seconds is 246 frames. The first 240 cover the splash's four seconds and load the
        // menu; the last 6 run the menu's first frames.
        return Said("wait 4.1");
    }

    // Loads a scene as the scripts do and runs its first frame.
    string Open(string scene) => Said(() => { Application.LoadLevel(scene); Engine.Frame(); });

    string Pick(int player, int opponent)
    {
        // The flags are saved after the menu has run, so the menu's first-run defaults cannot
        // overwrite them.
        ToMenu();
        PlayerPrefs.SetInt("flag_player_no", player);
        PlayerPrefs.SetInt("flag_oplayer_no", opponent);
        return Open("Quickplay");
    }

    string Match(int player, int opponent)
    {
        ToMenu();
        PlayerPrefs.SetInt("flag_player_no", player);
        PlayerPrefs.SetInt("flag_oplayer_no", opponent);
        return Open("Football_Match 2");
    }

    string Settings(int times, int mode, int sound)
    {
        ToMenu();
        PlayerPrefs.SetInt("times", times);
        PlayerPrefs.SetInt("mode", mode);
        PlayerPrefs.SetInt("sound", sound);
        return Open("setting");
    }

    [Fact]
    public void Splash_starts_analytics_and_loads_the_next_scene_after_four_seconds()
    {
        Game.Start();
        // 3.9 seconds is 234 frames and 0.1 more makes 240, the first frame at exactly four
        // seconds, so the scene change must land on that frame and no earlier.
        var first = Said("wait 3.9");
        Assert.Contains("[analytics] started", first);
        Assert.DoesNotContain("[scene]", first);
        Assert.StartsWith("[scene] mainmenu", Said("wait 0.1"));
    }

    [Fact]
    public void Ads_start_up_requests_every_ad_with_the_live_ids()
    {
        Game.Start();
        // One frame runs Awake and Start of the splash objects, which is when every ad is
        // requested.
        var said = Said(Engine.Frame);
        var ads = Script<AdsManager>();
        Assert.Same(ads, AdsManager.instance);
        foreach (var line in new[] { "[chartboost] auto-caching on", "[admob] initialised with " + ads.androidAdmobAppId,
            Rectangle + "loaded: " + ads.androidAdmobBannerRectangle, Left + "loaded: " + ads.androidAdmobCustom1,
            Right + "loaded: " + ads.androidAdmobCustom2, "[admob] interstitial loaded: " + ads.androidAdmobInterstitial,
            "[unity ads] initialised with " + ads.androidUnityId })
            Assert.Contains(line, said);
    }

    [Fact]
    public void Banners_show_hide_and_go()
    {
        ToMenu();
        // HideBanner and ShowBanner are reached as buttons of a main-menu script. AdsManager came
        // with the splash and is no longer among the scene's behaviours, so its own methods are
        // called through its static instance.
        Assert.Equal(Rectangle + "hidden", Said("HideBanner"));
        Assert.Equal(Rectangle + "shown", Said("ShowBanner"));
        var ads = AdsManager.instance;
        // Each press must print exactly the banner line or lines paired with it, so a press that
        // touches the wrong banner fails.
        foreach (var (press, said) in new (Action, string)[] {
            (ads.HideCustomBanner, Rectangle + "hidden"), (ads.ShowCustomBanner, Rectangle + "shown"),
            (ads.HideRectangleBanner, Rectangle + "hidden"), (ads.ShowRectangleBanner, Rectangle + "shown"),
            (ads.HideCustomBanner1, Left + "hidden"), (ads.ShowCustomBanner1, Left + "shown"),
            (ads.HideCustomBanner2, Right + "hidden"), (ads.ShowCustomBanner2, Right + "shown"),
            (ads.HideupperBanner, Left + "hidden\n" + Right + "hidden"), (ads.ShowupperBanner, Left + "shown\n" + Right + "shown"),
            (ads.DesroyRectangleBanner, Rectangle + "destroyed"), (ads.DestroyCustomBanner1, Left + "destroyed"),
            (ads.DestroyCustomBanner2, Right + "destroyed") })
            Assert.Equal(said, Said(press));
    }

    [Fact]
    public void Ad_button_rotates_admob_chartboost_and_unity_ads()
    {
        ToMenu();
        // The ad button cycles through AdMob, Chartboost and Unity Ads. On the fourth press the
        // AdMob interstitial, already shown once, is expected to be destroyed and loaded again.
        Assert.Equal("[admob] interstitial shown", Said("LoadAdsShow"));
        Assert.Equal("[chartboost] interstitial shown at Default", Said("LoadAdsShow"));
        Assert.Equal("[unity ads] video: Finished", Said("LoadAdsShow"));
        Assert.Equal("[admob] interstitial destroyed\n[admob] interstitial loaded: " + AdsManager.instance.androidAdmobInterstitial
            + "\nHandleInterstitialLoaded event received", Said("LoadAdsShow"));
    }

    [Fact]
    public void Rewarded_video_plays_on_unity_ads_and_logs_its_result()
    {
        ToMenu();
        Assert.Equal("Rewarded Video\n[unity ads] rewardedVideo: Finished\nThe ad was successfully shown.", Said("ShowRewarderVideo"));
        Assert.Equal("Ads check Video\n[chartboost] rewarded video shown at Default", Said("ShowChartboost"));
    }

    [Fact]
    public void Without_a_rewarded_video_the_interstitial_unity_ads_or_chartboost_stand_in()
    {
        ToMenu();
        var ads = AdsManager.instance;
        var unityId = ads.androidUnityId;
        // Advertisement here is ready only with a non-empty game id. With the id emptied, the
        // rewarded-video button must fall back, first to the interstitial loaded at start-up and
        // then, with that one spent, to Chartboost.
        ads.androidUnityId = "";
        ads.RequestUnityAd();
        Assert.Equal("[admob] interstitial shown", Said("ShowRewarderVideo"));
        Assert.Equal("[chartboost] interstitial shown at Default", Said("ShowRewarderVideo"));
        ads.androidUnityId = unityId;
        // With the id restored, showAdsSequences is expected to reload the interstitial and end on
        // a Unity Ads video.
        ads.RequestUnityAd();
        var said = Said(ads.showAdsSequences);
        Assert.Contains("[admob] interstitial loaded", said);
        Assert.EndsWith("[unity ads] video: Finished", said);
    }

    [Fact]
    public void Main_menu_saves_first_run_defaults_once_and_shows_the_banners()
    {
        Assert.Contains(Left + "shown\n" + Right + "shown\n" + Rectangle + "shown", ToMenu());
        // The first-run defaults are player flag 0, opponent 2, sound on and match start 1.
        Assert.Equal(new[] { 0, 2, 1, 1 }, Saved("flag_player_no", "flag_oplayer_no", "sound", "is_match_start"));
        PlayerPrefs.SetInt("flag_player_no", 5);
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetInt("is_match_start", 0);
        // Back_Button reloads the menu, and 0.1 s runs six of its frames. Only is_match_start is
        // written again; the other keys keep the values set in between.
        Said("Back_Button", "wait 0.1");
        Assert.Equal(new[] { 5, 2, 0, 1 }, Saved("flag_player_no", "flag_oplayer_no", "sound", "is_match_start"));
    }

    [Fact]
    public void Quick_match_shows_loading_then_opens_the_team_pick_after_three_seconds()
    {
        ToMenu();
        // The button only shows the window and saves is_Quickmatch. Nothing happens at 2.9 s (174
        // frames), and the scene loads at 3.0 s (180 frames).
        Assert.Equal("[shown] Loading window", Said("QuickMatch"));
        Assert.Equal(1, PlayerPrefs.GetInt("is_Quickmatch"));
        Assert.Equal("", Said("wait 2.9"));
        Assert.StartsWith("[scene] Quickplay", Said("wait 0.1"));
    }

    [Fact]
    public void Tournament_opens_the_first_or_the_second_tournament_scene()
    {
        ToMenu();
        PlayerPrefs.SetInt("is_Quickmatch", 1);
        // Start_Tournment clears is_Quickmatch and, with is_tounament_team_set unset (0), goes to
        // tounament_1.
        Assert.Equal("[shown] Loading window", Said("Start_Tournment"));
        Assert.Equal(0, PlayerPrefs.GetInt("is_Quickmatch"));
        Assert.Equal("[scene] tounament_1", Said("wait 3"));
        PlayerPrefs.SetInt("is_tounament_team_set", 1);
        // tounament_1 gets no objects from the example, so no button would answer there. Reopening
        // the menu brings its script back for the second press, which, with the team set, goes to
        // tounament_2.
        Open("mainmenu");
        Assert.EndsWith("[scene] tounament_2", Said("Start_Tournment", "wait 3"));
    }

    [Fact]
    public void Menu_links_open_scenes_and_addresses()
    {
        ToMenu();
        Assert.Equal("[url] https://play.google.com/store/apps/details?id=com.example.soccer.cup.free", Said("Rate_us"));
        // Only the form is checked: one https address with no spaces.
        Assert.Matches(@"^\[url\] https://\S+$", Said("MoreGame"));
        Assert.StartsWith("[scene] mainmenu", Said("Back_Button"));
        Assert.StartsWith("[scene] setting", Said("Settings"));
    }

    [Fact]
    public void How_to_play_hides_the_banner_and_back_brings_an_ad_and_the_banner()
    {
        ToMenu();
        Assert.Equal("[shown] Help image\n" + Rectangle + "hidden", Said("HowTo"));
        // back is expected to hide the help, show an interstitial and bring the banner back, in
        // that order.
        Assert.Equal("[hidden] Help image\n[admob] interstitial shown\n" + Rectangle + "shown", Said("back"));
    }

    [Fact]
    public void Menu_button_sound_plays_only_when_sound_is_on()
    {
        ToMenu();
        Assert.Equal("[sound] click", Said("PlaySounds"));
        PlayerPrefs.SetInt("sound", 0);
        // With sound 0, the button prints nothing at all.
        Assert.Equal("", Said("PlaySounds"));
    }

    [Fact]
    public void Team_pick_shows_the_saved_teams_and_steps_over_the_other_flag()
    {
        // Flags 1 and 2 are Brazil and England in the example's tables.
        var said = Pick(1, 2);
        foreach (var line in new[] { "[text] Player country: Brazil", "[text] Opponent country: England", "[texture] Player flag: BRA flag", "[texture] Opponent flag: ENG flag" })
            Assert.Contains(line, said);
        // From player 1, the next flag, 2, is the opponent's, so NextPlayer lands on 3, France;
        // the line "1 10" is printed by the script before the change.
        Assert.Equal("[sound] click\n1 10\n[texture] Player flag: FRA flag\n[text] Player country: France", Said("NextPlayer"));
        Assert.Equal("[sound] click\n[texture] Opponent flag: BRA flag\n[text] Opponent country: Brazil", Said("BackOpponent"));
        // BackOpponent from 2 to 1 is allowed because the player is now on 3.
        Assert.Equal(new[] { 3, 1 }, Saved("flag_player_no", "flag_oplayer_no"));
    }

    /// <summary>
    /// Flags run from 0 to 9. A step past either end changes nothing. A step onto the other side's
    /// flag skips it, so opponent 3 goes to 4 past player 3. If the skip would leave the range, as
    /// player 8 past opponent 9, nothing changes either.
    /// </summary>
    [Theory]
    [InlineData(9, 0, "NextPlayer", 9, 0)]
    [InlineData(8, 9, "NextPlayer", 8, 9)]
    [InlineData(3, 2, "NextOpponent", 3, 4)]
    [InlineData(9, 8, "NextOpponent", 9, 8)]
    [InlineData(0, 5, "BackPlayer", 0, 5)]
    [InlineData(3, 2, "BackPlayer", 1, 2)]
    [InlineData(1, 0, "BackPlayer", 1, 0)]
    [InlineData(0, 1, "BackOpponent", 0, 1)]
    public void Team_pick_steps_stay_in_bounds_and_off_the_other_flag(int player, int opponent, string button, int newPlayer, int newOpponent)
    {
        Pick(player, opponent);
        Said(button);
        Assert.Equal(new[] { newPlayer, newOpponent }, Saved("flag_player_no", "flag_oplayer_no"));
    }

    [Fact]
    public void Start_match_saves_the_match_keys_and_opens_the_match_after_three_seconds()
    {
        Pick(0, 2);
        // isHalfTime and is_match_start are set to other values first, so the assertions prove
        // that startMatch writes them.
        PlayerPrefs.SetString("isHalfTime", "True");
        PlayerPrefs.SetInt("is_match_start", 0);
        Assert.Equal("[sound] click\n[shown] Loading", Said("startMatch"));
        Assert.Equal("False", PlayerPrefs.GetString("isHalfTime", ""));
        Assert.Equal(new[] { 1, 1 }, Saved("is_match_start", "is_Quickmatch"));
        Assert.Equal("", Said("wait 2.9"));
        Assert.StartsWith("[scene] Football_Match 2", Said("wait 0.1"));
    }

    [Fact]
    public void Leaving_the_team_pick_opens_the_menu_and_an_ad()
    {
        Pick(0, 2);
        var said = Said("Back_Button");
        // The click comes before the scene change, and the interstitial comes after it.
        Assert.StartsWith("[sound] click\n[scene] mainmenu", said);
        Assert.EndsWith("[admob] interstitial shown", said);
    }

    [Fact]
    public void Settings_show_and_save_time_mode_and_sound()
    {
        // Times 2, mode 1 and sound 0 read as 15, Medium and Off; stepping to times 3 shows 30.
        Assert.Contains("[text] Time: 15\n[text] Mode: Medium\n[text] Sound: Off", Settings(2, 1, 0));
        Assert.Equal("[sound] click\n[text] Time: 30", Said("setNexttime"));
        Assert.Equal("[sound] click\n[text] Mode: Easy", Said("SetPerviousMode"));
        Assert.Equal(new[] { 3, 0 }, Saved("times", "mode"));
        Assert.Equal("[sound] click\n[text] Sound: On", Said("SetPervioussounds"));
        // Turning sound on also sets AudioListener.volume to 1, and turning it off sets 0, which
        // silences PlayOneShot.
        Assert.Equal((1, 1f), (PlayerPrefs.GetInt("sound"), AudioListener.volume));
        Assert.Equal("[sound] click\nMute\n[text] Sound: Off", Said("SetNextSound"));
        Assert.Equal((0, 0f), (PlayerPrefs.GetInt("sound"), AudioListener.volume));
        var said = Said("Button_back");
        Assert.StartsWith("[scene] mainmenu", said);
        Assert.EndsWith("[admob] interstitial shown", said);
    }

    /// <summary>
    /// Times 4 (50) and 0 (5), and mode 2 (Difficult) and 0 (Easy), are the ends. The press still
    /// clicks and reprints the label, but the saved values stay as they were.
    /// </summary>
    [Theory]
    [InlineData(4, 0, "setNexttime", "Time: 50")]
    [InlineData(0, 0, "SetPerviousTime", "Time: 5")]
    [InlineData(0, 2, "SetNextMode", "Mode: Difficult")]
    [InlineData(0, 0, "SetPerviousMode", "Mode: Easy")]
    public void Settings_stop_at_the_first_and_last_entry(int times, int mode, string button, string shown)
    {
        Settings(times, mode, 1);
        Assert.Equal("[sound] click\n[text] " + shown, Said(button));
        Assert.Equal(new[] { times, mode }, Saved("times", "mode"));
    }

    [Fact]
    public void Score_bar_swaps_the_sides_before_half_time()
    {
        // With player 1 (BRA) and opponent 4 (GER), before half time the player's side of the bar
        // shows GER and the opponent's side BRA. Once isHalfTime is "True", a reload shows them
        // the other way round.
        Assert.Contains("[image] Bar opponent flag: BRA flag\n[image] Bar player flag: GER flag\n[text] Bar player country: GER\n[text] Bar opponent country: BRA", Match(1, 4));
        PlayerPrefs.SetString("isHalfTime", "True");
        Assert.Contains("[image] Bar opponent flag: GER flag\n[image] Bar player flag: BRA flag\n[text] Bar player country: BRA\n[text] Bar opponent country: GER", Open("Football_Match 2"));
    }

    [Fact]
    public void Match_result_shows_flags_score_and_verdict_and_a_replay_after_a_quick_match()
    {
        PlayerPrefs.SetInt("score_player", 2);
        PlayerPrefs.SetInt("score_opponent", 1);
        // The score reads player first, with the spacing as printed. The verdict follows the saved
        // scores on each winner press; a loss names the opponent's code twice, once in the printed
        // line and once as the verdict.
        Assert.Contains("[image] Result player flag: BRA flag\n[image] Result opponent flag: GER flag\n[text] Score: 2    -     1", Match(1, 4));
        Assert.Equal("[text] Verdict: Congratulation you are the Winer.\n[text] Score: 2    -     1", Said("winner"));
        PlayerPrefs.SetInt("score_player", 0);
        Assert.Equal("GER  Is Winer\n[text] Verdict: GER  Is Winer\n[text] Score: 0    -     1", Said("winner"));
        PlayerPrefs.SetInt("score_opponent", 0);
        Assert.StartsWith("[text] Verdict: Match Draw !", Said("winner"));
        PlayerPrefs.SetInt("is_Quickmatch", 1);
        // After a quick match, the window offers Replay.
        Assert.Equal("[shown] Game over window\n" + Replay, Said("manage_window"));
    }

    [Theory]
    [InlineData(1, 0, 2, Next, 3)]
    [InlineData(1, 0, 3, Replay, 0)]
    [InlineData(0, 1, 0, Next, 1)]
    [InlineData(0, 1, 1, Replay, 0)]
    public void Tournament_result_advances_or_resets_the_tournament(int scorePlayer, int scoreOpponent, int status, string buttons, int newStatus)
    {
        PlayerPrefs.SetInt("score_player", scorePlayer);
        PlayerPrefs.SetInt("score_opponent", scoreOpponent);
        PlayerPrefs.SetInt("tounament_status", status);
        PlayerPrefs.SetInt("is_tounament_team_set", 1);
        Match(0, 1);
        Said("winner");
        Assert.Equal("[shown] Game over window\n" + buttons, Said("manage_window"));
        // A status back at 0 must also clear is_tounament_team_set; any other status keeps it at
        // 1.
        Assert.Equal(new[] { newStatus, newStatus == 0 ? 0 : 1 }, Saved("tounament_status", "is_tounament_team_set"));
    }

    [Fact]
    public void Shoot_button_flags_a_finger_held_or_lifted_on_it()
    {
        // The shoot button covers 0 to 100 on both axes, so 50 50 is on it and 150 50 is off it;
        // each touch command runs one frame.
        Match(0, 1);
        var sphere = Script<Sphere>();
        Said("touch Stationary 50 50");
        Assert.Equal((true, false), (sphere.pressiPhoneShootButton, sphere.pressiPhoneShootButtonEnded));
        Said("touch Ended 50 50");
        Assert.Equal((false, true), (sphere.pressiPhoneShootButton, sphere.pressiPhoneShootButtonEnded));
        Said("touch Stationary 150 50");
        // On the frame after the release, a finger away from the button leaves both flags false.
        Assert.Equal((false, false), (sphere.pressiPhoneShootButton, sphere.pressiPhoneShootButtonEnded));
        // Another finger elsewhere on the screen loses neither the press nor the release; the release lasts one frame.
        Said("touch Stationary 50 50 Began 150 50");
        Assert.Equal((true, false), (sphere.pressiPhoneShootButton, sphere.pressiPhoneShootButtonEnded));
        Said("touch Ended 50 50 Stationary 150 50");
        Assert.Equal((false, true), (sphere.pressiPhoneShootButton, sphere.pressiPhoneShootButtonEnded));
        // 0.02 s rounds to one frame (1.2 frames), with no touches, which is enough to clear the
        // release.
        Said("wait 0.02");
        Assert.Equal((false, false), (sphere.pressiPhoneShootButton, sphere.pressiPhoneShootButtonEnded));
    }
}
