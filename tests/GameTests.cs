// A test for each thing a player does, through the scene that example/ builds, tapping buttons by name.
// GameMaster's state is static and the save is one file, so the tests are in one class, which xunit
// runs one test after another, and each sets the save at its start.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
    // A new start of the game with this save: the static state begins empty, as in a new process.
    static Scene Start(params (string key, int value)[] save)
    {
        // Deleting the save makes PlayerPrefs.GetInt return 0 for every key that the loop below
        // does not set; each SetInt then rewrites the whole file with the keys given so far.
        File.Delete("PlayerPrefs.txt");
        foreach (var (key, value) in save) PlayerPrefs.SetInt(key, value);
        // Every public static field of GameMaster is reset, int fields to 0 and the others to
        // null, so no value from an earlier test carries into this one.
        foreach (var field in typeof(GameMaster).GetFields(BindingFlags.Public | BindingFlags.Static))
            field.SetValue(null, field.FieldType == typeof(int) ? 0 : null);
        // The scene is built and started only after the save and the reset, so its Start reads
        // this save.
        var scene = new Scene();
        scene.Start();
        return scene;
    }

    /// <summary>
    /// A tap on a button that is not on the screen fails the test and names the button.
    /// </summary>
    static void Tap(Scene scene, string button, int times = 1)
    {
        for (int i = 0; i < times; i++) Assert.True(scene.Tap(button), $"{button} is not on the screen");
    }

    /// <summary>
    /// The last line of Screen is always the "buttons: ..." line, which lists the buttons that can
    /// be tapped.
    /// </summary>
    static string Buttons(Scene scene) => scene.Screen().Split('\n').Last();

    // One spin on the casino screen; a hit goes on with the next tap to its level rise. Either rise is saved.
    static string Spin(Scene scene)
    {
        var master = scene.master;
        int level = GameMaster.user_lv;
        Tap(scene, "casino_b");
        // The three reel texts joined, such as "123". On a miss that number is the level rise, so
        // user_lv 50 must become 173.
        var digits = master.cs1_text.text + master.cs2_text.text + master.cs3_text.text;
        // Three equal digits make a hit; the rise checked after the next tap lies between 3000 and
        // 499999, both ends included.
        if (digits.Distinct().Count() == 1)
        {
            Tap(scene, "casino_b");
            Assert.InRange(GameMaster.user_lv - level, 3000, 499999);
        }
        else Assert.Equal(level + int.Parse(digits), GameMaster.user_lv);
        Assert.Equal(GameMaster.user_lv, PlayerPrefs.GetInt("USERLV"));
        return digits;
    }

    [Fact]
    public void NewGameRunsTheOpeningThenSavesLevelOne()
    {
        var scene = Start();
        Assert.Equal("title_panel", scene.Shown);
        Assert.Equal("ファイナルクエストドラゴンファンタジーレジェンド", scene.master.title_text.text);
        Assert.Equal("story10", scene.master.title_i.sprite.name);
        // Nine taps step through the opening pictures to op4, and the tenth leaves the title
        // panel.
        Tap(scene, "title_b", 9);
        Assert.Equal("op4", scene.master.title_i.sprite.name);
        Tap(scene, "title_b");
        Assert.Equal("main_panel", scene.Shown);
        // The space after the level ends the level value; the rest of ms_text is not checked.
        Assert.Contains("みならい勇者たかし\nLV：1 ", scene.master.ms_text.text);
        Assert.Equal(1, PlayerPrefs.GetInt("GAMELV"));
        Assert.Equal(1, PlayerPrefs.GetInt("USERLV"));
        // The other tests pass TITLEFLAG 11 with GAMELV 1, the value that a finished opening saves
        // here.
        Assert.Equal(11, PlayerPrefs.GetInt("TITLEFLAG"));
    }

    [Fact]
    public void ContinueStartsOnTheMainPanelOfTheSave()
    {
        var scene = Start(("GAMELV", 3), ("USERLV", 50), ("USERGOLD", 500));
        Assert.Equal("main_panel", scene.Shown);
        Assert.Equal("siro3", scene.master.siro_i.sprite.name);
        Assert.Contains("聖戦士たかし\nLV：50 GOLD：500", scene.master.ms_text.text);
    }

    [Fact]
    public void LostBattleEndsInDeathThenTheTreasureIsSaved()
    {
        var scene = Start(("GAMELV", 1), ("USERLV", 1), ("TITLEFLAG", 11));
        var master = scene.master;
        Tap(scene, "go_battle_b");
        Assert.Equal("battle_panel", scene.Shown);
        // At level 1 the fight goes the same way every time: 1 damage plus 5 lucky damage for a
        // total of 6, then the counterattack and death, one message per tap.
        foreach (var step in new[] { "のこうげき！", "に1のダメージ", "ラッキー追加ダメージ", "に5のラッキーダメージ！ 合計6の", "のはんげき！", "死んでしまった！" })
        {
            Tap(scene, "battle_b");
            Assert.Contains(step, master.bm_text.text);
        }
        Tap(scene, "battle_b");
        Assert.Equal("main_panel", scene.Shown);
        Assert.Equal("buttons: main_b", Buttons(scene));

        Tap(scene, "main_b");
        // The lazy .*? takes the levels gained and the gold found from one message; with 3 levels
        // gained the saved USERLV must be 4.
        var found = Regex.Match(master.mm_text.text, @"レベルが(\d+)つ上がった！.*?(\d+)GOLDみつけた");
        int levels = int.Parse(found.Groups[1].Value);
        Assert.InRange(levels, 1, 10);
        Assert.Equal("5", found.Groups[2].Value);
        Assert.Equal(1 + levels, PlayerPrefs.GetInt("USERLV"));
        Assert.Equal(5, PlayerPrefs.GetInt("USERGOLD"));
        Tap(scene, "main_b");
        // After the second main_b tap, the three buttons that lead away from the main panel are on
        // the screen again.
        Assert.Equal("buttons: go_battle_b go_casino_b go_sonota_b", Buttons(scene));
    }

    [Fact]
    public void WonBattleTellsTheStoryThenTheKingRaisesTheGameLevel()
    {
        var scene = Start(("GAMELV", 1), ("USERLV", 9), ("TITLEFLAG", 11));
        var master = scene.master;
        Tap(scene, "go_battle_b");
        // At level 9 the fourth tap defeats the last boss and shows boss0.
        Tap(scene, "battle_b", 4);
        Assert.Contains("ラスボスをたおした！", master.bm_text.text);
        Assert.Equal("boss0", master.boss_i.sprite.name);
        Tap(scene, "battle_b");
        Assert.Equal("title_panel", scene.Shown);
        Assert.Equal("ラスボスが正体をあらわした！", master.title_text.text);
        Tap(scene, "title_b");
        Assert.Equal("なんとラスボスの正体は、たかしの父だった！", master.title_text.text);
        Tap(scene, "title_b", 4);
        Assert.Equal("main_panel", scene.Shown);
        // The third main_b tap is the one after which GAMELV 2 is saved and the castle picture
        // changes.
        Tap(scene, "main_b", 3);
        Assert.Equal(2, PlayerPrefs.GetInt("GAMELV"));
        Assert.Equal("siro2", master.siro_i.sprite.name);
        Assert.Contains("勇者たかし\nLV：9 ", master.ms_text.text);
    }

    [Fact]
    public void EighthWinRunsTheEndingToFin()
    {
        var scene = Start(("GAMELV", 8), ("USERLV", 99999999), ("TITLEFLAG", 80));
        Tap(scene, "go_battle_b");
        Tap(scene, "battle_b", 5);
        Assert.Equal("ラスボスゼロが静かに語り出した！", scene.master.title_text.text);
        Tap(scene, "title_b", 17);
        Assert.Equal("main_panel", scene.Shown);
        Tap(scene, "main_b", 16);
        Assert.Equal("ファイナルクエストドラゴンファンタジー　Fin.", scene.master.mm_text.text);
        Assert.Equal("end3", scene.master.siro_i.sprite.name);
        // Nothing follows "buttons: ", so once Fin is reached no button is left to tap.
        Assert.Equal("buttons: ", Buttons(scene));
    }

    [Fact]
    public void CasinoOpensAtGameLevelThreeAndSpinsCost100Gold()
    {
        // Below GAMELV 3 the casino button leaves the main panel in place and shows a message
        // instead.
        var scene = Start(("GAMELV", 2));
        Tap(scene, "go_casino_b");
        Assert.Equal("main_panel", scene.Shown);
        Assert.Contains("修理中", scene.master.mm_text.text);

        scene = Start(("GAMELV", 3), ("USERLV", 50), ("USERGOLD", 150));
        Tap(scene, "go_casino_b");
        Assert.Equal("casino_panel", scene.Shown);
        Tap(scene, "casino_b");
        Spin(scene);
        // 150 gold less one spin at 100 leaves 50, which is both saved and shown.
        Assert.Equal(50, PlayerPrefs.GetInt("USERGOLD"));
        Assert.Equal("50G", scene.master.casino_gold.text);

        scene = Start(("GAMELV", 3), ("USERGOLD", 99));
        Tap(scene, "go_casino_b");
        // With 99 gold, less than the 100 a spin costs, the second tap only scolds, and the gold
        // stays at 99.
        Tap(scene, "casino_b", 2);
        Assert.Contains("お金も無いのに", scene.master.cm_text.text);
        Assert.Equal(99, PlayerPrefs.GetInt("USERGOLD"));
        // Console output is captured so that the line printed by the ad's Show can be found.
        var output = new StringWriter();
        Console.SetOut(output);
        Tap(scene, "modoru_b");
        Assert.Equal("main_panel", scene.Shown);
        Assert.Contains("[ad]", output.ToString());
    }

    [Fact]
    public void KakuhenSpinsAreFreeAndHitsOnThreeOrSevenKeepIt()
    {
        var scene = Start(("GAMELV", 3), ("USERLV", 50), ("USERGOLD", 100000000));
        Tap(scene, "go_casino_b");
        Tap(scene, "casino_b");
        bool seen37 = false, seen49 = false;
        int misses = 0;
        // Spins are random, so the loop runs until it has seen a 3 or 7 hit that starts kakuhen
        // and a 4 or 9 hit that ends it.
        while (!(seen37 && seen49))
        {
            int ren = GameMaster.ren_flag, gold = GameMaster.user_gold;
            var digits = Spin(scene);
            // In kakuhen, and after 77 misses in a row outside it, the first two reels must match.
            if (ren == 1 || misses >= 77) Assert.Equal(digits[0], digits[1]);
            // A spin is free while ren_flag is 1 and costs 100 gold otherwise.
            Assert.Equal(ren == 1 ? gold : gold - 100, PlayerPrefs.GetInt("USERGOLD"));
            if (digits.Distinct().Count() > 1)
            {
                if (ren == 0) misses++;
                continue;
            }
            misses = 0;
            if ("37".Contains(digits[0]))
            {
                Assert.Equal(1, GameMaster.ren_flag);
                seen37 |= ren == 0;
            }
            else if ("49".Contains(digits[0]))
            {
                Assert.Equal(0, GameMaster.ren_flag);
                seen49 |= ren == 1;
            }
            else Assert.Equal(ren, GameMaster.ren_flag);
        }
    }

    [Fact]
    public void SoundOffPlaysNothingUntilItIsOnAgain()
    {
        var scene = Start(("GAMELV", 1), ("USERLV", 1), ("TITLEFLAG", 11));
        var output = new StringWriter();
        Console.SetOut(output);
        Tap(scene, "go_sonota_b");
        // The go_sonota_b tap turns sound off and changes the button's picture to otooff.
        Assert.Equal("otooff", scene.master.go_sonota_b.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Tap(scene, "go_battle_b");
        Tap(scene, "battle_b", 7);
        Tap(scene, "main_b", 2);
        // No audioClip line is printed through a whole battle and its aftermath while sound is
        // off.
        Assert.DoesNotContain("[sound] audioClip", output.ToString());
        Tap(scene, "go_sonota_b");
        Assert.Equal("otoon", scene.master.go_sonota_b.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Tap(scene, "go_battle_b");
        // After sound is on again, going to battle prints an audioClip line.
        Assert.Contains("[sound] audioClip", output.ToString());
    }
}
