/*
 * Runs a small Unity game as one MonoBehaviour that drives four UI panels (main, battle,
 * story/title and slot machine) by sliding them with DOTween sequences and by moving buttons on or
 * off screen. Each button handler (main_on, battle_on, title_on, casino_on) steps a numbered
 * static state (game_mode, battle_mode, title_flag, casino_flag) through a switch, and tween
 * OnComplete callbacks write the next state once an animation ends. A battle win leads into the
 * title panel's story, whose last step hands back to main_on, which raises game_lv and rebuilds
 * the main screen; a loss returns through main_on's gold reward. Progress is kept in PlayerPrefs
 * under GAMELV, TITLEFLAG, USERLV and USERGOLD, and sound cues go to OM through SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using NendUnityPlugin.AD;
using DG.Tweening;

public class GameMaster : MonoBehaviour
{
#region インスペクタからいじるやつ
	//パネル
	public GameObject main_panel;
	public GameObject battle_panel;
	public GameObject title_panel;
	public GameObject casino_panel;
	/// <summary>
	/// Receives every sound cue as a method name through SendMessage, so each name used here must
	/// exist on one of OM's components or Unity logs an error.
	/// </summary>
	public GameObject OM;

	//アニメーション用
	public Transform main_p;
	public Transform battle_p;
	public Transform casino_p;
	public Transform title_p;

	/// <summary>
	/// Each reel digit is pulsed to scale 2 and back during a spin; suuji1_p is pulsed twice, once
	/// in tyusen_start and again in casino_tyusen1.
	/// </summary>
	public Transform suuji1_p;
	public Transform suuji2_p;
	public Transform suuji3_p;
	
	/// <summary>
	/// Shaken around local position (0,160) on each player hit, so that point is treated as its
	/// resting place in the battle layout.
	/// </summary>
	public Transform boss_a;

	//テキスト
	public Text mm_text;
	public Text ms_text;

	//ボタン
	public Image siro_i;
	public Button main_b;

	public Button go_battle_b;
	public Button go_casino_b;
	public Button go_sonota_b;
#endregion
#region 必要な変数
	//数値
	public static int sound_flag;
	/// <summary>
	/// State read by main_on: 4 and 5 finish a lost battle, and each block of tens from 10 to 95 is
	/// the king's dialogue after a story segment. Values set elsewhere (0 on the menu, 1 in battle,
	/// 1000 in the casino) have no case there, so a tap only plays a sound and saves.
	/// </summary>
	public static int game_mode;
	/// <summary>
	/// Step of the battle button: text steps 1, 3 and 5 alternate with animated steps 2, 4, 6 and
	/// 7, and 10 follows a win; each animation callback writes the next value.
	/// </summary>
	public static int battle_mode;
	public static int game_lv;
	public static int user_lv;	
	/// <summary>
	/// Set by main_syokika to a run of nines with one digit per game_lv, e.g. 999 at level 3; it is
	/// both the HP a hit total must reach and the damage shown on a loss.
	/// </summary>
	public static int boss_lv;
	public static int user_gold;
	/// <summary>
	/// Upper bound for the lucky roll in battle_anime2, set by main_text_syokika to the same run of
	/// nines as boss_lv.
	/// </summary>
	public static int max_power;
	/// <summary>
	/// Computed in battle_anime4 after a loss and paid out in main_on case 4.
	/// </summary>
	public static int get_gold;

	/// <summary>
	/// When 1, battle_anime4 skips the gold calculation, so get_gold keeps whatever value it had
	/// before.
	/// </summary>
	public static int clear_flag;

	/// <summary>
	/// Rolled 1 to 10 in main_on case 4; it picks the message and is also the number of levels
	/// added.
	/// </summary>
	public static int gold_patarn;
	/// <summary>
	/// Sum of user_lv and the lucky roll, compared against boss_lv to decide the fight.
	/// </summary>
	public static int goukei_hit;
	public static int sibou_flag;
	/// <summary>
	/// Step of the story on the title panel: 1 to 10 is the opening, and each later range is the
	/// reveal after one boss, picked up by title_on from wherever the previous segment stopped.
	/// </summary>
	public static int title_flag;
	/// <summary>
	/// Rolled 0 to 9 in battle_anime3 to pick the king's remark after a loss.
	/// </summary>
	public static int yowa_flag;
	
	//文字列
	public static string user_name;
	public static string right_name;
	public static string left_name;
	public static string boss_name;
	
	//画像
	public Sprite siro1;
	public Sprite siro2;
	public Sprite siro3;
	public Sprite siro4;
	public Sprite siro5;
	public Sprite siro6;
	public Sprite siro7;
	public Sprite siro8;
	public Sprite siro9;

	public Sprite end1;
	public Sprite end2;
	public Sprite end3;

	public Sprite otoon;
	public Sprite otooff;
#endregion
#region ゲーム本編用
	//バトル用テキスト
	public Text bm_text;
	public Text bs_text;

	//バトル画面用
	public Image boss_i;
	public Image battle_i;
	public Button battle_b;

	//バトル用画像
	public Sprite boss0;
	public Sprite boss1;
	public Sprite boss2;
	public Sprite boss3;
	public Sprite boss4;
	public Sprite boss5;
	public Sprite boss6;
	public Sprite boss7;
	public Sprite boss8;
	public Sprite boss9;

	public Sprite battle_haikei1;
	public Sprite battle_haikei2;
	
	//タイトル画面・中間テキスト表示用用
	public Image title_i;
	public Button title_b;
	
	public Text title_text;

	//タイトル用画像
	public Sprite story0;
	public Sprite story1;
	public Sprite story2;
	public Sprite story3;
	public Sprite story4;
	public Sprite story5;
	public Sprite story10;
	public Sprite story11;
	public Sprite op1;
	public Sprite op2;
	public Sprite op3;
	public Sprite op4;
#endregion
#region カジノ用
	//カジノテキスト
	public Text cm_text;
	public Text cs1_text;
	public Text cs2_text;
	public Text cs3_text;

	public Text casino_gold;

	//カジノボタン
	public Button casino_b;
	public Button modoru_b;
	
	public Image casino_i;

	//数列じゃない用
	public static int casino1;
	public static int casino2;
	public static int casino3;
	/// <summary>
	/// Slot button state: 1 shows the explanation, 2 is ready to spin, 3 holds a matched line
	/// waiting for atari_syori, and 0 is set on leaving the casino.
	/// </summary>
	public static int casino_flag;
	/// <summary>
	/// Set to 1 by a matching 3 or 7. While set, spins cost nothing, reel 2 is forced to copy reel
	/// 1, and the return button stays hidden after a payout.
	/// </summary>
	public static int ren_flag;
	public static int atari_flag;
	public static int plus_lv;
	/// <summary>
	/// Counts paid spins since the last match; above 77, reel 2 copies reel 1 just as in the bonus
	/// mode.
	/// </summary>
	public static int hamari_flag;
	
	//カジノ用画像
	public Sprite casino_haikei1;
	public Sprite casino_haikei2;
#endregion

	//ラッキーダメージ
	private int user_hit;



	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a game_lv of 0 marks a first launch with
	/// no save.
	/// </summary>
	void Start ()
	{
    game_lv = PlayerPrefs.GetInt("GAMELV");
    title_flag = PlayerPrefs.GetInt("TITLEFLAG");
	user_lv = PlayerPrefs.GetInt("USERLV");
	user_gold = PlayerPrefs.GetInt("USERGOLD");
    // DOTween is initialised here with tween recycling on and safe mode off, before any sequence
    // below is built.
    DOTween.Init(true, false, LogBehaviour.Default);

    
    // With no save the opening starts at title_flag 1 and title_on walks through it; with a save
    // the title panel is parked off screen and the main screen is rebuilt for the stored game_lv.
    if (game_lv == 0) {
      //まだセーブデータない時の処理
      title_flag = 1;
      title_panel.transform.localPosition = new Vector3(0, 0, 0);
      title_b.transform.localPosition = new Vector3(0, -274, 0);
      title_text.text = "ファイナルクエストドラゴンファンタジーレジェンド";
      title_i.GetComponent<Image>().sprite = story10;

    } else {
      //そうじゃない時の普通の処理
      title_panel.transform.localPosition = new Vector3(-2000, -2000, 0);
      main_syokika();
    }
    
		// The interstitial is preloaded only on Android and iOS, ready for ad_hyouji to show when
		// the player leaves the casino.
		if (Application.platform == RuntimePlatform.Android) {
			//Androidの場合の処理
			NendAdInterstitial.Instance.Load("YOUR_ANDROID_NEND_API_KEY", "YOUR_ANDROID_NEND_SPOT_ID");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			//iPhoneの場合の処理
			NendAdInterstitial.Instance.Load("YOUR_IOS_NEND_API_KEY", "YOUR_IOS_NEND_SPOT_ID");
		}
	}
	

	void Update ()
	{

	}
	
	
	
#region メイン画面処理
	/// <summary>
	/// Resets the main screen for the current game_lv: it parks the battle and casino panels off
	/// screen, hides main_b, shows the three menu buttons, sets boss_lv and the castle sprite, then
	/// fills names and texts. It always sets game_mode to 0, so a value a caller writes just before
	/// calling it does not last.
	/// </summary>
	public void main_syokika() {
    //ゲームモードはメインに戻しておく
      game_mode = 0;

      //パネル位置をずらす
		  battle_panel.transform.localPosition = new Vector3(-2000, -2000, 0);
      main_b.transform.localPosition = new Vector3(0, -2000, 0);

      casino_panel.transform.localPosition = new Vector3(-2000, -2000, 0);

      //ボタン位置
      go_battle_b.transform.localPosition = new Vector3(-250, -480, 0);
      go_casino_b.transform.localPosition = new Vector3(250, -480, 0);
      go_sonota_b.transform.localPosition = new Vector3(0, -480, 0);


      //ゲームレベルに応じて各画像を表示
			switch(game_lv) {
      case 1:
        boss_lv = 9;
        siro_i.GetComponent<Image>().sprite = siro1;
        break;
      case 2:
        boss_lv = 99;
        siro_i.GetComponent<Image>().sprite = siro2;
        break;
      case 3:
        boss_lv = 999;
        siro_i.GetComponent<Image>().sprite = siro3;
        break;
      case 4:
        boss_lv = 9999;
        siro_i.GetComponent<Image>().sprite = siro4;
        break;
      case 5:
        boss_lv = 99999;
        siro_i.GetComponent<Image>().sprite = siro5;
        break;
      case 6:
        boss_lv = 999999;
        siro_i.GetComponent<Image>().sprite = siro6;
        break;
      case 7:
        boss_lv = 9999999;
        siro_i.GetComponent<Image>().sprite = siro7;
        break;
      case 8:
        boss_lv = 99999999;
        siro_i.GetComponent<Image>().sprite = siro8;
        break;
      case 9:
        boss_lv = 999999999;
        siro_i.GetComponent<Image>().sprite = siro9;
        break;
        }
        // This runs after boss_lv is set and overwrites mm_text with the king's default line, so
        // callers that want another line must write it afterwards.
        main_text_syokika();

	}

  /// <summary>
  /// Sets the hero name, sword name, boss name, max_power and boss sprite from game_lv, then
  /// rebuilds ms_text and resets mm_text. battle_syokika reads these same statics, so this must
  /// have run for the current level before a battle starts.
  /// </summary>
  public void main_text_syokika() {
    switch(game_lv) {
      case 1:
        user_name = "みならい勇者たかし";
        right_name = "ラッキーソード";
        boss_name = "ラスボス";
        max_power = 9;
        boss_i.GetComponent<Image>().sprite = boss1;

        break;
      case 2:
        user_name = "勇者たかし";
        right_name = "ラッキーソード刹那";
        boss_name = "真ラスボス";
        max_power = 99;
        boss_i.GetComponent<Image>().sprite = boss2;

        break;
      case 3:
        user_name = "聖戦士たかし";
        right_name = "聖ラッキーソード";
        boss_name = "ネオラスボス";
        max_power = 999;
        boss_i.GetComponent<Image>().sprite = boss3;

        break;
      case 4:
        user_name = "時空戦士たかし";
        right_name = "ラッキーソード輪廻";
        boss_name = "バーニングラスボス";
        max_power = 9999;
        boss_i.GetComponent<Image>().sprite = boss4;

        break;
      case 5:
        user_name = "迷えるたかし";
        right_name = "漆黒のラッキーソード";
        boss_name = "エターナルラスボス";
        max_power = 99999;
        boss_i.GetComponent<Image>().sprite = boss5;

        break;
      case 6:
        user_name = "イラつくたかし";
        right_name = "ラッキーソード月光（つきのあかり）";
        boss_name = "ファイナルラスボス";
        max_power = 999999;
        boss_i.GetComponent<Image>().sprite = boss6;

        break;
      case 7:
        user_name = "何かに気づいたたかし";
        right_name = "ラッキーソード覚醒バージョン";
        boss_name = "ラスボスリターン";
        max_power = 9999999;
        boss_i.GetComponent<Image>().sprite = boss7;

        break;
      case 8:
        user_name = "ラストたかし";
        right_name = "ラッキーソード極（メテオ）";
        boss_name = "ラスボスゼロ";
        max_power = 99999999;
        boss_i.GetComponent<Image>().sprite = boss8;

        break;
      case 9:
        user_name = "救世主たかし";
        right_name = "ラッキーソード究極（ゴッド）";
        boss_name = "ラストラスボス";
        max_power = 999999999;
        boss_i.GetComponent<Image>().sprite = boss9;

        break;
        }

        // The status uses user_lv and user_gold as they are at this call, and it is refreshed only
        // when this method runs again.
        ms_text.text = "名前：" + user_name + "\nLV：" + user_lv + " GOLD：" + user_gold + "\n武器："+right_name+"\nスキル：ラッキーダメージ範囲 1から" + max_power;

		mm_text.text = "王様「ラスボスのせいで、なにもかも失ってしまった。。。\n行方不明になった勇者の息子\n『たかし』。お主だけが頼りだ。期待しておるぞ」";

  }

	/// <summary>
	/// Handles taps on main_b. game_mode picks the step, and each case writes the next mode, so
	/// repeated taps walk a dialogue one line at a time. GAMELV and TITLEFLAG are saved after every
	/// tap, even when no case matches.
	/// </summary>
	public void main_on()
	{
    //音を鳴らす
    OM.SendMessage("sound_on");
    
    switch(game_mode) {
      //宝箱を開けた処理
      case 4:
        //二度押し防止
        game_mode = 5;

        //音を鳴らす
        OM.SendMessage("sound_coin");
        
        //宝箱を開ける文章
        gold_patarn = UnityEngine.Random.Range(1,11);
				switch(gold_patarn) {
				case 1:
				mm_text.text = "たかしは悔しくてレベルが1つ上がった！　他人の家のタンスの中から"+get_gold+"GOLDみつけた！";
				break;

				case 2:
				mm_text.text = "たかしは悔しくてレベルが2つ上がった！　他人の家のツボを割って"+get_gold+"GOLDみつけた！";
				break;

				case 3:
				mm_text.text = "たかしは悔しくてレベルが3つ上がった！　他人の家の本棚から"+get_gold+"GOLDみつけた！";
				break;

				case 4:
				mm_text.text = "たかしは悔しくてレベルが4つ上がった！　その辺の岩を投げつけて"+get_gold+"GOLDみつけた！";
				break;

				case 5:
				mm_text.text = "たかしは悔しくてレベルが5つ上がった！　その辺の草をかりとって"+get_gold+"GOLDみつけた！";
				break;

				case 6:
				mm_text.text = "たかしは悔しくてレベルが6つ上がった！　城の宝箱を勝手に開けて"+get_gold+"GOLDみつけた！";
				break;

				case 7:
				mm_text.text = "たかしは悔しくてレベルが7つ上がった！　ピカッと光る場所を調べたら"+get_gold+"GOLDみつけた！";
				break;

				case 8:
				mm_text.text = "たかしは悔しくてレベルが8つ上がった！　井戸の中から"+get_gold+"GOLDみつけた！";
				break;

				case 9:
				mm_text.text = "たかしは悔しくてレベルが9つ上がった！　城から140マスと80マスの場所を調べたら"+get_gold+"GOLDみつけた！";
				break;

				case 10:
				mm_text.text = "たかしは悔しくてレベルが10つ上がった！　歩くとビリビリくる床を乗り越えて"+get_gold+"GOLDみつけた！";
				break;
				}

				//キャラクターのGOLDとレベルを増やしている
        user_gold = user_gold + get_gold;
        // The pattern number doubles as the level gain; for example, a roll of 7 adds 7 levels,
        // matching the message.
        user_lv = user_lv + gold_patarn;

        //セーブ書き込み
        PlayerPrefs.SetInt("USERGOLD", user_gold);
        PlayerPrefs.SetInt("USERLV", user_lv);

        break;
        
        //戦闘勝利後の処理
        case 5:
        // main_syokika already sets game_mode to 0 and hides main_b, so this step returns to the
        // menu.
        game_mode = 0;
			  main_syokika();
        break;

        //勝利パートで使う文章
        case 10:
        	mm_text.text = "王様「おかげで城も少しだけ回復できたぞ！\nしかし残念なことに、ラスボスがパワーアップして復活したようじゃ」";
			  	game_mode = 11;
        break;
          case 11:
        	mm_text.text = "王様「というわけで、何もしてやれんが引き続きよろしく頼むぞ！」";
			  	game_mode = 12;
        break;

          case 12:
			  	// main_syokika below sets game_mode back to 0 and hides main_b, so this 13 does
			  	// not last.
			  	game_mode = 13;
          // Raising game_lv before main_syokika makes the rebuild use the next boss's HP, names
          // and sprites; the line written after it replaces the default text main_text_syokika
          // puts in mm_text.
          game_lv = 2;
			    main_syokika();
        	mm_text.text = "ラッキーソードが突然光り出し、スキルダメージ範囲が強化された！ちゃっかりお城も豪華になった！";
        break;


        //カジノ勝利パートで使う文章
        case 20:
        	mm_text.text = "王様「おかげで城も少しだけ回復できたぞ！\nしかし残念なことに、ラスボスがパワーアップして復活したようじゃ」";
			  	game_mode = 21;
        break;
          case 21:
        	mm_text.text = "王様「というわけで、何もしてやれんが引き続きよろしく頼むぞ！」";
			  	game_mode = 22;
        break;

          case 22:
			  	game_mode = 23;
          // Reaching game_lv 3 here is what lets touch_casino open the slot machine.
          game_lv = 3;
			    main_syokika();
        	mm_text.text = "ラッキーソードが突然光り出し、スキルダメージ範囲が強化された！時と精神の部屋が解放された！";
        break;

        
        //戦闘勝利後の処理2
        case 30:
        	mm_text.text = "王様「おかげで城も少しだけ回復できたぞ！\nしかし残念なことに、ラスボスがパワーアップして復活したようじゃ」";
			  	game_mode = 31;
        break;
          case 31:
        	mm_text.text = "王様「というわけで、何もしてやれんが引き続きよろしく頼むぞ！」";
			  	game_mode = 32;
        break;

          case 32:
			  	game_mode = 33;
          // Same three-tap pattern as the earlier blocks, with game_lv 4 here and then 5, 6, 7 and
          // 8 in the blocks that follow.
          game_lv = 4;
			    main_syokika();
        	mm_text.text = "ラッキーソードが突然光り出し、スキルダメージ範囲が強化された！ちゃっかりお城も豪華になった！";
        break;

        
        case 40:
        	mm_text.text = "王様「おかげで城も少しだけ回復できたぞ！\nしかし残念なことに、ラスボスがパワーアップして復活したようじゃ」";
			  	game_mode = 41;
        break;
          case 41:
        	mm_text.text = "王様「というわけで、何もしてやれんが引き続きよろしく頼むぞ！」";
			  	game_mode = 42;
        break;

          case 42:
			  	game_mode = 43;
          game_lv = 5;
			    main_syokika();
        	mm_text.text = "ラッキーソードが突然光り出し、スキルダメージ範囲が強化された！ちゃっかりお城も豪華になった！";
        break;


        
        //戦闘勝利後の処理3
        case 50:
        	mm_text.text = "王様「おかげで城も少しだけ回復できたぞ！\nしかし残念なことに、ラスボスがパワーアップして復活したようじゃ」";
			  	game_mode = 51;
        break;
          case 51:
        	mm_text.text = "王様「というわけで、何もしてやれんが引き続きよろしく頼むぞ！」";
			  	game_mode = 52;
        break;

          case 52:
			  	game_mode = 53;
          game_lv = 6;
			    main_syokika();
        	mm_text.text = "ラッキーソードが突然光り出し、スキルダメージ範囲が強化された！ちゃっかりお城も豪華になった！";
        break;

        


        
        //戦闘勝利後の処理
        case 60:
        	mm_text.text = "王様「おかげで城も少しだけ回復できたぞ！\nしかし残念なことに、ラスボスがパワーアップして復活したようじゃ」";
			  	game_mode = 61;
        break;
          case 61:
        	mm_text.text = "王様「というわけで、何もしてやれんが引き続きよろしく頼むぞ！」";
			  	game_mode = 62;
        break;

          case 62:
			  	game_mode = 63;
          game_lv = 7;
			    main_syokika();
        	mm_text.text = "ラッキーソードが突然光り出し、スキルダメージ範囲が強化された！ちゃっかりお城も豪華になった！";
        break;

        


        
        //戦闘勝利後の処理
        case 70:
        	mm_text.text = "王様「おかげで城も少しだけ回復できたぞ！\nしかし残念なことに、ラスボスがパワーアップして復活したようじゃ」";
			  	game_mode = 71;
        break;
          case 71:
        	mm_text.text = "王様「というわけで、何もしてやれんが引き続きよろしく頼むぞ！」";
			  	game_mode = 72;
        break;

          case 72:
			  	game_mode = 73;
          game_lv = 8;
			    main_syokika();
        	mm_text.text = "ラッキーソードが突然光り出し、スキルダメージ範囲が強化された！ちゃっかりお城も豪華になった！";
        break;

        


        
        //ストーリー消化
        case 80:
        	// After the eighth boss, game_lv is not raised; the steps from 80 to 95 run the ending
        	// one line per tap.
        	mm_text.text = "王様「おかげで城も少しだけ回復できたぞ！\n…ん？どうした、たかし？何かあったか？」";
			  	game_mode = 81;
        break;
          case 81:
        	mm_text.text = "たかしは、ラスボスに聞いたことを、王様に話した！";
			  	game_mode = 82;
        break;

          case 82:
			  	game_mode = 83;
        	mm_text.text = "王様は、たかしの鬼気迫る顔に動揺を隠せ無い！";
        break;

          case 83:
			  	game_mode = 84;
        	mm_text.text = "王様「ば、バカな事を。そ、そんな作り話にのせられるほど、バカではないだろ？のう、たかし」";
        break;

          case 84:
			  	game_mode = 85;
        	mm_text.text = "王様「し、城が回復いているのは、少しずつ平和になって税収が増えてきたからじゃ」";
        break;

          case 85:
			  	game_mode = 86;
        	mm_text.text = "たかしは、ラッキーソードを静かに抜いた！";
        break;

          case 86:
			  	game_mode = 87;
        	mm_text.text = "その殺気に、周りの護衛兵が動けない！";
        break;

          case 87:
			  	game_mode = 88;
        	mm_text.text = "王様「バ、バカな…王に刃を向けるとはどういうことか、わかっているのか？」";
        break;

          case 88:
			  	game_mode = 89;
        	mm_text.text = "王様「ギャ！！！！！！！！！」";
			  	// The castle image is replaced by the three end sprites as the ending runs, at
			  	// steps 88, 92 and 94.
			  	siro_i.GetComponent<Image>().sprite = end1;
        break;

          case 89:
			  	game_mode = 90;
        	mm_text.text = "王様を殺したたかしは、その後、捕まり、処刑された";
        break;

          case 90:
			  	game_mode = 91;
        	mm_text.text = "『王はラスボスとつながっていた』誰かがそんなウワサを国中に流した";
        break;

          case 91:
			  	game_mode = 92;
        	mm_text.text = "激怒した国民たちの手により、王家は一族皆殺し";
        break;

          case 92:
			  	game_mode = 93;
        	mm_text.text = "新しい王として、悲劇の勇者、たかしの父が国民によって選ばれた";
			  	siro_i.GetComponent<Image>().sprite = end2;
        break;

          case 93:
			  	game_mode = 94;
        	mm_text.text = "玉座に座ったたかしの父は、こうつぶやいた";
        break;

          case 94:
			  	game_mode = 95;
        	mm_text.text = "父「俺は勇者より国王を選ぶ」";
			  	siro_i.GetComponent<Image>().sprite = end3;
        break;

          case 95:
			  	game_mode = 96;
        	mm_text.text = "ファイナルクエストドラゴンファンタジー　Fin.";
			  	// Parking main_b off screen at this step leaves game_mode 96 with no button to
			  	// tap, so the dialogue stops here.
			  	main_b.transform.localPosition = new Vector3(2000, 2000, 0);
        break;
      }
        //セーブ書き込み
        PlayerPrefs.SetInt("GAMELV", game_lv);
        PlayerPrefs.SetInt("TITLEFLAG", title_flag);
	}
#endregion
#region バトル画面処理
	/// <summary>
	/// Hides the menu buttons, sets game_mode and battle_mode to 1 and fills the battle texts, then
	/// slides the main panel out to the right and the battle panel in from the left. The battle
	/// music cue waits for the OnComplete of the last tween.
	/// </summary>
	public void touch_battle() {
      //ボタン位置をずらす
      go_battle_b.transform.localPosition = new Vector3(-250, -2000, 0);
      go_casino_b.transform.localPosition = new Vector3(250, -2000, 0);
      go_sonota_b.transform.localPosition = new Vector3(0, -2000, 0);
      game_mode = 1;
      battle_mode = 1;
      battle_syokika();

			OM.SendMessage("sound_idou");

			//パネルを移動する処理
			Sequence seq = DOTween.Sequence ();
			// The first two 0.1 s moves snap main_p to the centre and battle_p to -1000, so the
			// slide starts from the same positions wherever the panels were left.
			seq.Append(main_p.DOLocalMove(new Vector3(0, 0, 0), 0.1f));

			//戦闘パネルを左にずらして隠し
			seq.Append(battle_p.DOLocalMove(new Vector3(-1000, 0, 0), 0.1f));

			//メインパネルを右にずらし
			seq.Append(main_p.DOLocalMove(new Vector3(1000, 0, 0), 1f));

			//戦闘パネルを中央に戻し
			seq.Append(battle_p.DOLocalMove(new Vector3(0, 0, 0), 1f)).OnComplete(() => battle_oto());

	}

  /// <summary>
  /// Called only from the OnComplete of the slide into battle, so the music starts once the battle
  /// panel is in place.
  /// </summary>
  public void battle_oto()
  {
  	OM.SendMessage("sound_battle");
  }

  /// <summary>
  /// Builds the battle texts from the statics set by main_syokika and main_text_syokika, shows the
  /// battle button and restores the normal background that a defeat swaps out.
  /// </summary>
  public void battle_syokika() {
    bs_text.text = "名前：" + user_name + "\nLV：" + user_lv + " GOLD：" + user_gold + "\n武器："+right_name+"\nスキル：ラッキーダメージ範囲 1から" + max_power;
    bm_text.text = ""+boss_name+"があらわれた！\n最大HPは"+boss_lv+"だ！\n1ターンで倒そう！";
    battle_b.transform.localPosition = new Vector3(0, -274, 0);

    battle_i.GetComponent<Image>().sprite = battle_haikei1;
  }

  /// <summary>
  /// Each press of battle_b advances battle_mode. Text steps only change the message. Animated
  /// steps hide battle_b first so it cannot be pressed during a tween; the callback at the end
  /// shows it again and writes the next mode. The second attack leads to either 10 (win) or the
  /// boss's counter and defeat through 5 to 7.
  /// </summary>
  public void battle_on()
  {
    switch(battle_mode) {
      case 1:
        battle_mode = 2;
        bm_text.text = ""+user_name+"のこうげき！";
        break;
          
      case 2:
      //音を鳴らす
			OM.SendMessage("sound_ken");

      battle_b.transform.localPosition = new Vector3(0, -2000, 0);

			//ボスを揺らす処理
			Sequence seq = DOTween.Sequence ();
			// Boss shake: centre, right 30, left 30, centre, each taking 0.1 s; battle_anime1 runs
			// when the last move ends.
			seq.Append(boss_a.DOLocalMove(new Vector3(0, 160, 0), 0.1f));
			seq.Append(boss_a.DOLocalMove(new Vector3(30, 160, 0), 0.1f));
			seq.Append(boss_a.DOLocalMove(new Vector3(-30, 160, 0), 0.1f));
			seq.Append(boss_a.DOLocalMove(new Vector3(0, 160, 0), 0.1f)).OnComplete(() => battle_anime1());

        break;





        
      case 3:
        battle_mode = 4;
        bm_text.text = "ラッキーソードのスキル「ラッキー追加ダメージ」発動！";
        break;
          
      case 4:
      //音を鳴らす
			OM.SendMessage("sound_ken");

      battle_b.transform.localPosition = new Vector3(0, -2000, 0);

			//ボスを揺らす処理
			Sequence seq2 = DOTween.Sequence ();
			seq2.Append(boss_a.DOLocalMove(new Vector3(0, 160, 0), 0.1f));
			seq2.Append(boss_a.DOLocalMove(new Vector3(30, 160, 0), 0.1f));
			seq2.Append(boss_a.DOLocalMove(new Vector3(-30, 160, 0), 0.1f));
			seq2.Append(boss_a.DOLocalMove(new Vector3(0, 160, 0), 0.1f)).OnComplete(() => battle_anime2());

        break;




        
        
        
      case 5:
        battle_mode = 6;
        bm_text.text = ""+boss_name+"のはんげき！";
        break;
          
      case 6:
      //音を鳴らす
			OM.SendMessage("sound_ken");

      battle_b.transform.localPosition = new Vector3(0, -2000, 0);

			//プレイヤーを揺らす処理
			Sequence seq3 = DOTween.Sequence ();
			// Here the whole battle panel shakes instead of the boss, by ±30 in x and ±160 in y,
			// to show the player being hit.
			seq3.Append(battle_p.DOLocalMove(new Vector3(0, 0, 0), 0.1f));
			seq3.Append(battle_p.DOLocalMove(new Vector3(30, 160, 0), 0.1f));
			seq3.Append(battle_p.DOLocalMove(new Vector3(-30, -160, 0), 0.1f));
			seq3.Append(battle_p.DOLocalMove(new Vector3(0, 0, 0), 0.1f)).OnComplete(() => battle_anime3());

        break;



        
        
      case 7:
      //音を鳴らす
			OM.SendMessage("sound_idou");

      battle_b.transform.localPosition = new Vector3(0, -2000, 0);

			//パネルを移動する処理
			Sequence seq4 = DOTween.Sequence ();
			// Same slide as in touch_battle but reversed: the battle panel leaves to the left and
			// main returns from the right, then battle_anime4 sets up the reward.
			seq4.Append(battle_p.DOLocalMove(new Vector3(0, 0, 0), 0.1f));

			//メインパネルを右に置いておき
			seq4.Append(main_p.DOLocalMove(new Vector3(1000, 0, 0), 0.1f));

			//戦闘パネルを左にずらして隠し
			seq4.Append(battle_p.DOLocalMove(new Vector3(-1000, 0, 0), 1f));

			//メインパネルを中央に戻し
			seq4.Append(main_p.DOLocalMove(new Vector3(0, 0, 0), 1f)).OnComplete(() => battle_anime4());

        break;


        
        
      //勝利処理用
      case 10:
      //音を鳴らす
			OM.SendMessage("sound_idou");

      // Clears the old story line so it does not show while the title panel slides in;
      // battle_clear1 writes the new one.
      title_text.text = "";

      battle_b.transform.localPosition = new Vector3(0, -2000, 0);

			//パネルを移動する処理
			Sequence seq5 = DOTween.Sequence ();
			seq5.Append(battle_p.DOLocalMove(new Vector3(0, 0, 0), 0.1f));

			//タイトルパネルを右に置いておき
			seq5.Append(title_p.DOLocalMove(new Vector3(1000, 0, 0), 0.1f));

			//戦闘パネルを左にずらして隠し
			seq5.Append(battle_p.DOLocalMove(new Vector3(-1000, 0, 0), 1f));

			//タイトルパネルを中央に戻し
			seq5.Append(title_p.DOLocalMove(new Vector3(0, 0, 0), 1f)).OnComplete(() => battle_clear1());

        break;

      }

  }

  //クリア用処理
  void battle_clear1()
  {
    // Runs when the title panel has finished sliding in after a win: it shows title_b and the
    // reveal line. title_flag is not touched, so title_on continues from where the last story
    // segment stopped; only game_lv 8 gets its own line and sprite.
    title_b.transform.localPosition = new Vector3(0, -274, 0);
      title_i.GetComponent<Image>().sprite = story1;
      switch(game_lv) {
      case 1:
        title_text.text = "" + boss_name + "が正体をあらわした！";
        break;
      case 2:
        title_text.text = "" + boss_name + "が正体をあらわした！";
        break;
      case 3:
        title_text.text = "" + boss_name + "が正体をあらわした！";
        break;
      case 4:
        title_text.text = "" + boss_name + "が正体をあらわした！";
        break;
      case 5:
        title_text.text = "" + boss_name + "が正体をあらわした！";
        break;
      case 6:
        title_text.text = "" + boss_name + "が正体をあらわした！";
        break;
      case 7:
        title_text.text = "" + boss_name + "が正体をあらわした！";
        break;
      case 8:
        title_text.text = "" + boss_name + "が静かに語り出した！";
        title_i.GetComponent<Image>().sprite = story11;
        break;
      case 9:
        title_text.text = "" + boss_name + "が正体をあらわした！";
        break;}
  }

  /// <summary>
  /// The damage shown for the first hit is just user_lv; the lucky roll and the total come in
  /// battle_anime2.
  /// </summary>
  void battle_anime1()
  {
    battle_mode = 3;
    battle_b.transform.localPosition = new Vector3(0, -274, 0);

      bm_text.text = ""+boss_name+"に" + user_lv + "のダメージをあたえた！";
  }

  void battle_anime2()
  {
    // Int Random.Range excludes its upper bound, so the roll is 1 to max_power - 1, e.g. 1 to 8 at
    // game_lv 1.
    user_hit = UnityEngine.Random.Range(1,max_power);

    // At user_lv 1 the roll is fixed at 5, giving 5 + 1 = 6 against the first boss's 9 HP, so a
    // fresh save always loses its first fight and goes through the level reward.
    if (user_lv == 1)
		{
			user_hit = 5;
		}

    battle_b.transform.localPosition = new Vector3(0, -274, 0);

    goukei_hit = user_hit + user_lv;

    //倒せなかった場合
    if (boss_lv > goukei_hit) {
      battle_mode = 5;
      bm_text.text = ""+boss_name+"に"+user_hit+"のラッキーダメージ！ 合計"+ goukei_hit +"のダメージを与えた！";
    } else {
      //倒した場合の音
      OM.SendMessage("sound_datou");

      battle_mode = 10;
      bm_text.text = ""+boss_name+"に"+user_hit+"のラッキーダメージ！ 合計" + goukei_hit + "のダメージを与えた！\n"+boss_name+"をたおした！";

      // The boss sprite and the title image are swapped here so the win slide in battle_on case 10
      // already shows them.
      boss_i.GetComponent<Image>().sprite = boss0;
      title_i.GetComponent<Image>().sprite = story0;
    }
  }

  /// <summary>
  /// Ends the defeat animation: it switches to the defeat background and puts a random king's
  /// remark into mm_text before the return to the main screen.
  /// </summary>
  void battle_anime3()
  {
    battle_mode = 7;
    battle_i.GetComponent<Image>().sprite = battle_haikei2;
    battle_b.transform.localPosition = new Vector3(0, -274, 0);

      bm_text.text = ""+user_name+"は"+boss_lv+"のダメージをうけた！\n"+user_name+"は死んでしまった！";

      // Rolls 0 to 9; 0 has no case and leaves mm_text as it was. The remark is visible while the
      // main panel slides back, until battle_anime4 replaces mm_text when the slide ends.
      yowa_flag = UnityEngine.Random.Range(0,10);
      switch(yowa_flag) {
      case 1:
				mm_text.text = "王様「よわっ！」";
        break;
      case 2:
				mm_text.text = "王様「はぁ？」";
        break;
      case 3:
				mm_text.text = "王様「よわっ！」";
        break;
      case 4:
				mm_text.text = "王様「よわすぎワロタ」";
        break;
      case 5:
				mm_text.text = "王様「よわっ！」";
        break;
      case 6:
				mm_text.text = "王様「まじか」";
        break;
      case 7:
				mm_text.text = "王様「よわっ！」";
        break;
      case 8:
				mm_text.text = "王様「それな」";
        break;
      case 9:
				mm_text.text = "王様「よわっ！！！！！！！」";
        break;}

  }

  /// <summary>
  /// Runs once the main panel is back in place after a loss. It works out get_gold from the last
  /// lucky roll, sets game_mode to 4 and shows main_b, so the next tap collects the reward in
  /// main_on.
  /// </summary>
  void battle_anime4()
  {
  battle_mode = 0;

  //二回目以降は金がもらえない
  if(clear_flag == 1){
    } else{
  //もらえる金の判定
  	switch(game_lv) {
	case 1:
	get_gold = user_hit;
	break;
	case 2:
	get_gold = user_hit;
	break;
	case 3:
	get_gold = user_hit;
	break;
	case 4:
	get_gold = user_hit/10;
	break;
	case 5:
	get_gold = user_hit/100;
	break;
	case 6:
	get_gold = user_hit/1000;
	break;
	case 7:
	get_gold = user_hit/10000;
	break;
	case 8:
	get_gold = user_hit/100000;
	break;
	case 9:
	get_gold = user_hit/1000000;
	break;}


    }

	game_mode = 4;
    
  //戻るボタン押しやすい位置へ
    
    main_b.transform.localPosition = new Vector3(0, -274, 0);

    //王様の一言
        mm_text.text = "王様「たかしよ。\n死んでしまうとはガッカリだ\n簡単に生き返られるこの世界のルールに甘えてはいかんぞ」";

  }
#endregion
#region タイトル画面処理
	/// <summary>
	/// Each tap on title_b shows the next story line and sets title_flag to the following step. The
	/// step numbers are not contiguous (31 to 33, 37 to 39 to 41, 47 to 100 to 48), so the value
	/// written decides the path. Each segment ends with a step that hides title_b, slides to the
	/// main screen and sets the game_mode that main_on continues from.
	/// </summary>
	public void title_on()
	{
    //音を鳴らす
		OM.SendMessage("sound_on");
    switch(title_flag) {
      case 1:
      title_flag = 2;
        title_text.text = "主人公の名は『たかし』\nたかしの父は、ラスボスを倒した勇者。";
        title_i.GetComponent<Image>().sprite = op1;
        break;
      case 2:
      title_flag = 3;
        title_text.text = "つまりたかしは、勇者の息子。\nそんなドット絵時代のお約束なストーリー。";
        title_i.GetComponent<Image>().sprite = op2;
        break;
      case 3:
      title_flag = 4;
        title_text.text = "あれから10年。\nたかし、16歳の夏。";
        title_i.GetComponent<Image>().sprite = op1;
        break;
      case 4:
      title_flag = 5;
        title_text.text = "ラスボス、早すぎる復活。";
        title_i.GetComponent<Image>().sprite = op3;
        break;
      case 5:
      title_flag = 6;
        title_text.text = "しかもラスボス、1ターンで倒さないと体力全回復というチート仕様。";
        break;
      case 6:
      title_flag = 7;
        title_text.text = "国王と国民に期待された勇者、謎の失踪。";
        title_i.GetComponent<Image>().sprite = story0;
        break;
      case 7:
      title_flag = 8;
        title_text.text = "国中が、たかしに注目なう。";
        title_i.GetComponent<Image>().sprite = op1;
        break;
      case 8:
      title_flag = 9;
        title_text.text = "たかし、空気を読んでラスボス討伐を決意。";
        break;
      case 9:
      title_flag = 10;
        title_text.text = "攻撃力は運次第という、『ラッキーソード』を抱えて、とりあえず王様の元へ。";
        title_i.GetComponent<Image>().sprite = op4;
        break;

        //ゲーム本編開始！
      case 10:
        // Ending the opening writes the first real save; with game_lv at 1, Start skips the
        // opening on the next launch.
        title_flag = 11;
          game_lv = 1;
          user_lv = 1;
          PlayerPrefs.SetInt("GAMELV", game_lv);
          PlayerPrefs.SetInt("USERLV", user_lv);
          PlayerPrefs.SetInt("TITLEFLAG", title_flag);
          title_b.transform.localPosition = new Vector3(-2000, -2000, 0);
          main_syokika();
		  // The slide runs after main_syokika has rebuilt the main screen, so the main panel
		  // arrives already filled in.
		  title_seni();
        break;



        
      //一回目の戦闘の終わり
      case 11:
      title_flag = 12;
        title_text.text = "なんと"+boss_name+"の正体は、たかしの父だった！";
        title_i.GetComponent<Image>().sprite = story1;
        break;
      case 12:
      title_flag = 13;
        title_text.text = "父「たかし…強くなったな…」";
        break;
      case 13:
      title_flag = 14;
        title_text.text = "たかしの父は、最後の力をふりしぼり、逃げ出した！";
        title_i.GetComponent<Image>().sprite = story0;
        break;

      case 14:
      title_flag = 15;
        title_text.text = "たかしは突然のことで、動けなかった！";
        break;

      case 15:
          title_flag = 16;
          title_b.transform.localPosition = new Vector3(-2000, -2000, 0);
					mm_text.text = "王様「おお、たかしよ！よくやってくれた、信じておったぞ！」";
		  title_seni();

          //戦闘勝利へ移行
          main_b.transform.localPosition = new Vector3(0, -274, 0);
          // game_mode 10 starts main_on's post-win dialogue, which raises game_lv to 2 on its
          // third tap; main_b is shown again because main_syokika hid it.
          game_mode = 10;
        break;


        

        
        
      //二回目の戦闘の終わり
      case 16:
      title_flag = 17;
        title_text.text = "なんと"+boss_name+"の正体は、たかしの父だった！";
        title_i.GetComponent<Image>().sprite = story1;
        break;
      case 17:
      title_flag = 18;
        title_text.text = "父「たかし…またお前か…」";
        break;
      case 18:
      title_flag = 19;
        title_text.text = "たかしは父に、なぜこんなことをしているのかと、問うた！";
        break;
      case 19:
      title_flag = 20;
        title_text.text = "父「そうか…何も知ら無いのか…聞いて無いのか…";
        break;
      case 20:
      title_flag = 21;
        title_text.text = "父「あっ！死んだはずの母さんが後ろに！？」";
        break;
      case 21:
      title_flag = 22;
        title_text.text = "たかしは思わず振り返った！";
        break;
      case 22:
      title_flag = 23;
        title_text.text = "その隙にたかしの父は逃げ出した！";
        title_i.GetComponent<Image>().sprite = story0;
        break;

      case 23:
      title_flag = 24;
          title_b.transform.localPosition = new Vector3(-2000, -2000, 0);
					mm_text.text = "王様「おお、たかしよ！よくやってくれた、信じておったぞ！」";
		  title_seni();

          //戦闘勝利へ移行
          main_b.transform.localPosition = new Vector3(0, -274, 0);
          // Each later segment hands over the same way with the next tens value (20, 30 and on up
          // to 80) for main_on.
          game_mode = 20;
        break;





        
        
              
      //三回目の戦闘の終わり
      case 24:
      title_flag = 25;
        title_text.text = "なんと"+boss_name+"の正体は、たかしの父だった！";
        title_i.GetComponent<Image>().sprite = story1;
        break;
      case 25:
      title_flag = 26;
        title_text.text = "父「たかし…またお前か…」";
        break;
      case 26:
      title_flag = 27;
        title_text.text = "たかしは、父が逃げ出さないように、神経をとがらせた！";
        break;
      case 27:
      title_flag = 28;
        title_text.text = "父「たかし…この通りだ…見逃してくれ！」";
        break;
      case 28:
      title_flag = 29;
        title_text.text = "なんと、たかしの父は土下座した！たかしは一瞬戸惑ったが、そっと手を差し伸べた！";
        break;
      case 29:
      title_flag = 30;
        title_text.text = "『ドグッ！』";
        break;
      case 30:
      title_flag = 31;
        title_text.text = "たかしの父は、油断したたかしの腹にドギツイ一発を食らわせた！";
        break;
      case 31:
      title_flag = 33;
        title_text.text = "たかしはその場にうずくまった！たかしの父はその隙に逃げ出した！";
        title_i.GetComponent<Image>().sprite = story0;
        break;

      case 33:
      title_flag = 34;
          title_b.transform.localPosition = new Vector3(-2000, -2000, 0);
					mm_text.text = "王様「おお、たかしよ！よくやってくれた、信じておったぞ！」";
		  title_seni();

          //戦闘勝利へ移行
          main_b.transform.localPosition = new Vector3(0, -274, 0);
          game_mode = 30;
        break;


        
        
              
      //四回目の戦闘の終わり
      case 34:
      title_flag = 35;
        title_text.text = "なんと"+boss_name+"の正体は、たかしの父だった！";
        title_i.GetComponent<Image>().sprite = story1;
        break;
      case 35:
      title_flag = 36;
        title_text.text = "父「たかし…またお前か…もうこんな事はやめるんだ…」";
        break;
      case 36:
      title_flag = 37;
        title_text.text = "たかしは『それはこっちのセリフだ』と思った！";
        break;
      case 37:
      title_flag = 39;
        title_text.text = "たかしは『理由を言ってくれないと絶対許さない』という目で、父を睨みつけた！";
        break;
      case 39:
      title_flag = 41;
        title_text.text = "父「そうか…そろそろ本当のことを言わないといけないな…」";
        break;

        //名シーン
      case 41:
      title_flag = 42;
        title_text.text = "父「ラスボスを倒した私は国中のヒーローとなった。その人気は国王を超えるものだった」";
        break;
      case 42:
      title_flag = 43;
        title_text.text = "父「目の前に悪魔が現れ、こう囁いた。『新しい国王となり、この国を乗っ取れ』」";
        title_i.GetComponent<Image>().sprite = op3;
        break;
      case 43:
      title_flag = 44;
        title_text.text = "『俺が手助けをしてやる。その代わりこの国を乗っ取ったら半分を譲れ』";
        break;
      case 44:
      title_flag = 45;
        title_text.text = "父「勇者はいずれ『伝説』となる。かっこはいいが、名が残るだけだ。財産は何も残らない」";
        title_i.GetComponent<Image>().sprite = story1;
        break;
      case 45:
      title_flag = 46;
        title_text.text = "父「勇者の子孫たちは、いずれその名前がプレッシャーに感じる日がくるであろう」";
        break;
      case 46:
      title_flag = 47;
        title_text.text = "父「対して国王は『永遠』だ。何もしなくても裕福な生活が、息子、孫へとずっと約束される」";
        break;

      case 47:
      // Step 100 sits between 47 and 48, so the story goes 47, 100, 48.
      title_flag = 100;
        title_text.text = "父「命がけで国を守った勇者と、その平和の上であぐらをかく国王」";
        title_i.GetComponent<Image>().sprite = story2;
        break;

      case 100:
      title_flag = 48;
        title_text.text = "父「俺は国王を選ぶ。たかしよ、お前は？」";
        title_i.GetComponent<Image>().sprite = story2;
        break;
        //名シーン修了
        
      case 48:
      title_flag = 49;
        title_text.text = "たかしは言葉につまった！その隙に、たかしの父は逃げ出した！";
        title_i.GetComponent<Image>().sprite = story0;
        break;

      case 49:
      title_flag = 50;
          title_b.transform.localPosition = new Vector3(-2000, -2000, 0);
					mm_text.text = "王様「おお、たかしよ！よくやってくれた、信じておったぞ！」";
		  title_seni();

          //戦闘勝利へ移行
          main_b.transform.localPosition = new Vector3(0, -274, 0);
          game_mode = 40;
        break;





        
        
                      
      //五回目の戦闘の終わり
      case 50:
      title_flag = 51;
        title_text.text = "なんと"+boss_name+"の正体は、たかしの父だった！";
        title_i.GetComponent<Image>().sprite = story1;
        break;
      case 51:
      title_flag = 52;
        title_text.text = "父「たかし…また…」たかしは、父の言葉に食い気味に睨みつけた！";
        break;
      case 52:
      title_flag = 53;
        title_text.text = "父「では、たかしよ、お前なら勇者と国王、どちらを選ぶ？答えは出たのか？」";
        break;
      case 53:
      title_flag = 54;
        title_text.text = "たかしは『言ってる事もわかるけど、国を乗っ取るという考え方はよくない』という目で父を見た！";
        break;
      case 54:
      title_flag = 55;
        title_text.text = "父「それは答えでは無い。現実から逃げているだけだ。強くなっても中身はまだ子供だな」";
        break;
      case 55:
      title_flag = 56;
        title_text.text = "たかしはちょっとイラっとした！気持ちを落ち着けるために深く深呼吸をした！";
        break;
      case 56:
      title_flag = 58;
        title_text.text = "たかしの父はその隙に逃げ出した！";
        title_i.GetComponent<Image>().sprite = story0;
        break;

      case 58:
      title_flag = 59;
          title_b.transform.localPosition = new Vector3(-2000, -2000, 0);
					mm_text.text = "王様「おお、たかしよ！よくやってくれた、信じておったぞ！」";
		  title_seni();

          //戦闘勝利へ移行
          main_b.transform.localPosition = new Vector3(0, -274, 0);
          game_mode = 50;
        break;





        
        
              
      //六回目の戦闘の終わり
      case 59:
      title_flag = 60;
        title_text.text = "なんと"+boss_name+"の正体は、たかしの父だった！";
        title_i.GetComponent<Image>().sprite = story1;
        break;
      case 60:
      title_flag = 61;
        title_text.text = "父「たかし…答えは見つかったのか？」";
        break;
      case 61:
      title_flag = 62;
        title_text.text = "『国王や国民は僕に期待してくれている。その期待に僕は答えたい』";
        break;
      case 62:
      title_flag = 63;
        title_text.text = "『ラスボスを倒す勇者に、僕はなる』たかしはそんな気合を見せつけた！";
        break;
      case 63:
      title_flag = 64;
        title_text.text = "父「なるほど、『みんなに褒めてもらうために実の父親を殺す』これがたかしの答えか」";
        break;
      case 64:
      title_flag = 65;
        title_text.text = "たかしはラッキーソードを大きく振り、『もう迷わないアピール』をした！";
        break;
      case 65:
      title_flag = 66;
        title_text.text = "チチ「ククク　ヨテイドオリ　コトガ　ススム」";
        break;
      case 66:
      title_flag = 68;
        title_text.text = "たかしの父の様子が一瞬おかしくなった！たかしは動揺した！たかしの父はその隙に逃げ出した！";
        title_i.GetComponent<Image>().sprite = story0;
        break;

      case 68:
      title_flag = 69;
          title_b.transform.localPosition = new Vector3(-2000, -2000, 0);
					mm_text.text = "王様「おお、たかしよ！よくやってくれた、信じておったぞ！」";
		  title_seni();

          //戦闘勝利へ移行
          main_b.transform.localPosition = new Vector3(0, -274, 0);
          game_mode = 60;
        break;





        
        
              
      //七回目の戦闘の終わり
      case 69:
      title_flag = 70;
        title_text.text = "なんと"+boss_name+"の正体は、たかしの父だった！";
        title_i.GetComponent<Image>().sprite = story1;
        break;
      case 70:
      title_flag = 71;
        title_text.text = "父「どうだ？父をなんども倒す気持ちは？」";
        break;
      case 71:
      title_flag = 72;
        title_text.text = "たかしは大きく首を横に振った！『お前は父では無い！』という目で睨みつけた！";
        break;
      case 72:
      title_flag = 73;
        title_text.text = "父「な、何を言っているんだ、たかし」たかしの父は少し動揺いているようだ！";
        break;
      case 73:
      title_flag = 74;
        title_text.text = "たかしは誰かにもらった真実を映すと言われる『ルーの鏡』に、たかしの父の姿を映した！";
        break;
      case 74:
      title_flag = 75;
        title_text.text = "父「い、いつのまにそんなものを！！」父の姿が変わっていく！";
        break;
      case 75:
      title_flag = 76;
        title_text.text = "ラスボスが真の姿を現した！";
        title_i.GetComponent<Image>().sprite = story11;
        break;
      case 76:
      title_flag = 77;
        title_text.text = "ラスボス「ククク　ダマサレツヅケレバ　シンジツヲシラズニスンダノニ」";
        break;
      case 77:
      title_flag = 78;
        title_text.text = "ラスボス「ククク オヤトコノカンケイハ オモシロイナ」";
        break;
      case 78:
      title_flag = 79;
        title_text.text = "ラスボスはまばゆい光に包まれて、消えていった！";
        title_i.GetComponent<Image>().sprite = story0;
        break;

      case 79:
      title_flag = 80;
          title_b.transform.localPosition = new Vector3(-2000, -2000, 0);
					mm_text.text = "王様「おお、たかしよ！よくやってくれた、信じておったぞ！」";
		  title_seni();

          //戦闘勝利へ移行
          main_b.transform.localPosition = new Vector3(0, -274, 0);
          game_mode = 70;
        break;





        
        
              
      //八回目の戦闘の終わり
      case 80:
      title_flag = 81;
        title_text.text = "ラスボス「ククク　コノスガタデタオサレルトハ　サスガ　ユウシャノムスコ」";
        title_i.GetComponent<Image>().sprite = story11;
        break;
      case 81:
      title_flag = 82;
        title_text.text = "ラスボス「ホウビニ　ゼツボウヲ　オシエテヤロウ」";
        break;
      case 82:
      title_flag = 83;
        title_text.text = "カタカナでは読みにくいので、ラスボスは普通に話し出した！";
        break;
        
        //バックストーリー
      case 83:
      title_flag = 84;
        title_text.text = "ラスボス「そもそもこの話を持ちかけたのは、国王だ」";
        title_i.GetComponent<Image>().sprite = story4;
        break;
      case 84:
      title_flag = 85;
        title_text.text = "ラスボス「ラスボスを倒し、国民的ヒーローになった父とその息子、つまりお前の事が、国王は目障りだった」";
        break;
      case 85:
      title_flag = 86;
        title_text.text = "ラスボス「国王はワシの封印を解き、『世界の半分をやるから、勇者とその息子を倒せ』と」";
        break;
      case 86:
      title_flag = 87;
        title_text.text = "ラスボス「しかし、ワシは一度勇者に倒されている。そのままでは勝てない。」";
        break;
      case 87:
      title_flag = 88;
        title_text.text = "ラスボス「そこでワシは言葉巧みに、勇者の心を揺さぶり、洗脳に成功した」";
        title_i.GetComponent<Image>().sprite = story5;
        break;
      case 88:
      title_flag = 89;
        title_text.text = "ラスボス「そして、その息子であるお前と、潰し合いをさせようとした」";
        break;
      case 89:
      title_flag = 90;
        title_text.text = "ラスボス「お前が父を倒すたびに、国王が裕福になっているのに気づいていたか？」";
        title_i.GetComponent<Image>().sprite = story4;
        break;
      case 90:
      title_flag = 91;
        title_text.text = "ラスボス「あれは、お前とラスボスであるお前の父、どちらが勝つかのカケを仕切っていたのだ」";
        break;
      case 91:
      title_flag = 92;
        title_text.text = "ラスボス「ラスボスに城を荒らされたと聞いたと思うが、女と遊びすぎて差し押さえられただけだ」";
        break;
      case 92:
      title_flag = 93;
        title_text.text = "ラスボス「お前たち親子と、そしてこのラスボスを使って、国王は金を稼いでいた」";
        break;
      case 93:
      title_flag = 94;
        title_text.text = "ラスボス「これがすべての真実だ。信じるか信じ無いかはお前次第」";
        break;

      case 94:
      title_flag = 95;
        title_text.text = "ラスボス「イイケツマツヲ　マッテルゾ」";
        title_i.GetComponent<Image>().sprite = story0;
        break;
      case 95:
      title_flag = 96;
        title_text.text = "ラスボスは一方的に喋って、消えていった！";
        title_i.GetComponent<Image>().sprite = story0;
        break;
        //バックストーリー修了

      case 96:
      // title_flag goes back to 80 rather than forward. Because main_on does not raise game_lv
      // past 8, the next win at this level plays this same segment again from 80.
      title_flag = 80;
          title_b.transform.localPosition = new Vector3(-2000, -2000, 0);
					mm_text.text = "王様「おお、たかしよ！よくやってくれた、信じておったぞ！」";
		  title_seni();

          //戦闘勝利へ移行
          main_b.transform.localPosition = new Vector3(0, -274, 0);
          game_mode = 80;
        break;
    }
  }

  /// <summary>
  /// Slides the title panel out to the right and the main panel in from the left. It has no
  /// OnComplete, so callers set game_mode and main_b themselves.
  /// </summary>
  public void title_seni()
  {
    //ゲームシーンへ移動アニメーション
			OM.SendMessage("sound_idou");

			//パネルを移動する処理
			Sequence seq = DOTween.Sequence ();
			
			//メインパネルを左に置いておき
			seq.Append(title_p.DOLocalMove(new Vector3(0, 0, 0), 0.1f));
			seq.Append(main_p.DOLocalMove(new Vector3(-1000, 0, 0), 0.1f));

			//タイトルパネルを右にずらし、メインパネルを中央に戻す
			seq.Append(title_p.DOLocalMove(new Vector3(1000, 0, 0), 1f));
			seq.Append(main_p.DOLocalMove(new Vector3(0, 0, 0), 1f));
  }
#endregion
#region カジノ画面処理
  public void touch_casino() {
  
    // The slot machine opens only from game_lv 3, which main_on step 22 sets; below that only the
    // king's text changes.
    if (game_lv < 3) {     
      //時と精神の部屋が開放されていない
      mm_text.text = "王様「簡単にレベルアップできる『時と精神の部屋』は、まだ修理中なのじゃ」";
    }
    else
    {
      //時と精神の部屋開放済み
//カジノシーンへ移動アニメーション
			OM.SendMessage("sound_idou");
            
            //遊び方
            game_mode = 1000;
            casino_flag = 1;
            cm_text.text = "店員「あら、強くなりたいの？\n『運最強』っていう言葉知ってるかしら？1回100Gでスロット回して、当たりがでたら超絶レベルアップできるわよ」";
            // casino_syokika repeats this setup when the slide ends, and also places the buttons
            // and resets the reels.
            casino_gold.text = ""+user_gold+"G";

			//パネルを移動する処理
			Sequence seq = DOTween.Sequence ();

			//カジノパネルを左に置いておき
			seq.Append(main_p.DOLocalMove(new Vector3(0, 0, 0), 0.1f));
			seq.Append(casino_p.DOLocalMove(new Vector3(-1000, 0, 0), 0.1f));

			//メインパネルを右にずらし
			seq.Append(main_p.DOLocalMove(new Vector3(1000, 0, 0), 1f));

			//カジノを中央に戻し
			seq.Append(casino_p.DOLocalMove(new Vector3(0, 0, 0), 1f)).OnComplete(() => casino_syokika());
    }
	}
	
	/// <summary>
	/// Called when the casino panel finishes sliding in: it shows the spin and return buttons,
	/// resets the reels and text, and sets casino_flag to 1, so the first tap shows the second
	/// explanation.
	/// </summary>
	public void casino_syokika() {

      casino_flag = 1;
      casino_b.transform.localPosition = new Vector3(0, -274, 0);
      modoru_b.transform.localPosition = new Vector3(248, -52, 0);

              //スロットを初期化する
              cs1_text.text = "7";
              cs2_text.text = "7";
              cs3_text.text = "7";
      
              //遊び方
              cm_text.text = "店員「あら、強くなりたいの？\n『運最強』っていう言葉知ってるかしら？1回100Gでスロット回して、当たりがでたら超絶レベルアップできるわよ」";
              casino_gold.text = ""+user_gold+"G";
  }
  
	/// <summary>
	/// Handles the spin button: step 1 shows the second explanation, step 2 charges and spins, and
	/// step 3 pays out a matched line through atari_syori.
	/// </summary>
	public void casino_on() {
    switch(casino_flag) {
      //遊び方説明
      case 1:
      casino_flag = 2;
      cm_text.text = "店員「外れても出た数字の分だけレベルアップするわ。覚悟ができたらココをタップして。お金が無いならとっととおかえり、坊や」";
        break;

        //遊び方説明2
      case 2:
            // In the bonus mode a spin is free whatever the gold. Otherwise 100 gold is needed and
            // taken: 250 gold leaves 150 after one spin, while 50 gold only gets the refusal text.
            if (user_gold < 100) {
              //金がなくても確変中なら動かせる
              if (ren_flag == 1) {
                  tyusen_start();
              }else{
              cm_text.text = "店員「あら？お金も無いのにいい度胸ね。大人になったらまたいらっしゃい、坊や」";
              }
            }else {
              //確変中以外お金減る
              if (ren_flag == 0) {
                // Gold is saved at the moment it is paid, before the spin result is known.
                user_gold = user_gold - 100;
                //セーブ書き込み
                PlayerPrefs.SetInt("USERGOLD", user_gold);
                //金減ったと反映
                casino_gold.text = ""+user_gold+"G";
              }
                  //抽選開始
                  tyusen_start();
            }
        break;

        //当たり処理
        case 3:
			OM.SendMessage("sound_get");
			atari_syori();
        break;
          }

  }
  
  //抽選開始
  public void tyusen_start() {
           // Starts a spin. It counts the spin toward hamari_flag when paid and hides both buttons
           // so no second spin or exit can start mid-animation. The reels then settle one after
           // another through OnComplete into casino_tyusen1, 2, 3 and 4.
           OM.SendMessage("sound_on");

           //確変以外はハズレカウント
           if (ren_flag == 0) {
             hamari_flag = hamari_flag + 1;
           }

           //抽選中表記
           if (ren_flag == 1) {
                cm_text.text = "確変抽選中";
           }else{
                cm_text.text = "抽選中";
           }
                  
                  casino_b.transform.localPosition = new Vector3(-2000, -2000, 0);
                  modoru_b.transform.localPosition = new Vector3(-2000, -2000, 0);

			//スロット１を動かす処理
			Sequence seq = DOTween.Sequence ();
			seq.Append(suuji1_p.DOScale(new Vector3(2, 2, 0), 0.1f));

      seq.Append(suuji1_p.DOScale(new Vector3(1, 1, 0), 0.1f)).OnComplete(() => casino_tyusen1());
  }
  
  public void casino_tyusen1() {

                  // Range(0,10) gives the digits 0 to 9, each equally likely.
                  casino1 = UnityEngine.Random.Range(0,10);
                  cs1_text.text = ""+casino1;

			//スロット1を動かす処理
			Sequence seq = DOTween.Sequence ();
			seq.Append(suuji1_p.DOScale(new Vector3(2, 2, 0), 0.1f));

      seq.Append(suuji1_p.DOScale(new Vector3(1, 1, 0), 0.1f)).OnComplete(() => casino_tyusen2());
  }
  //スロット２
  public void casino_tyusen2() {
                  casino2 = UnityEngine.Random.Range(0,10);

                  //確変中かハマリが77回を超えたら1列目と揃える
                  if (ren_flag == 1 || hamari_flag > 77) {
                    casino2 = casino1;
                  }

                  cs2_text.text = ""+casino2;

			//スロット2を動かす処理
			Sequence seq = DOTween.Sequence ();
			seq.Append(suuji2_p.DOScale(new Vector3(2, 2, 0), 0.1f));
      seq.Append(suuji2_p.DOScale(new Vector3(1, 1, 0), 0.1f)).OnComplete(() => casino_tyusen3());
  }
  //スロット３
  public void casino_tyusen3() {
                  casino3 = UnityEngine.Random.Range(0,10);
                  cs3_text.text = ""+casino3;

			//スロット3を動かす処理
			Sequence seq = DOTween.Sequence ();
			seq.Append(suuji3_p.DOScale(new Vector3(2, 2, 0), 0.1f));
      seq.Append(suuji3_p.DOScale(new Vector3(1, 1, 0), 0.1f)).OnComplete(() => casino_tyusen4());
  }
  //抽選終わり
  public void casino_tyusen4() {
    //３列が当たりかどうか
      if (casino1 == casino2 && casino2 == casino3) {

        //ハマリカウントリセット
        hamari_flag = 0;

			OM.SendMessage("sound_atari");

        if (casino1 == 3 || casino1 == 7) {
          
          if (ren_flag == 1) {
                      //確変中の当たり
                      cm_text.text = "店員「当たりよ。しかも確変継続ね。コインを使わずチャレンジできるわよ、坊や」";
                      casino_i.GetComponent<Image>().sprite = casino_haikei2;
          }else{
                      //確変に入る３or７
                      ren_flag = 1;
                      cm_text.text = "店員「確変当たりね。次がかなり当たりやすくなるわ。4か9で当たるまで続くわよ、坊や」";
                      casino_i.GetComponent<Image>().sprite = casino_haikei2;
          }

        }else if (casino1 == 4 || casino1 == 9) {
          //確変が終わる４or９
          
            if (ren_flag == 1) {
                      ren_flag = 0;
                      cm_text.text = "店員「当たったけど、確変終了ね。お疲れ様。ここからは普通のプレイに戻るわよ、坊や」";
                      casino_i.GetComponent<Image>().sprite = casino_haikei1;
          }else{
                      //普通の当たり
                      ren_flag = 0;
                      cm_text.text = "店員「普通に当たったわよ。あなたっぽいわね、坊や」";
                      casino_i.GetComponent<Image>().sprite = casino_haikei1;
          }
        }else {
          
                      //普通の当たり
                      cm_text.text = "店員「普通に当たったわよ。あなたっぽいわね、坊や」";
                      casino_i.GetComponent<Image>().sprite = casino_haikei1;
        }

        // casino_flag 3 sends the next tap to atari_syori for the level payout; the return button
        // is still hidden from tyusen_start.
        casino_flag = 3;

      }else{
			OM.SendMessage("sound_hazure");

        // On a miss the three reels are read as a three-digit number, so 3, 8, 1 adds 381 levels
        // and 0, 0, 5 adds 5.
        plus_lv = casino1*100+casino2*10+casino3;
        user_lv = user_lv +plus_lv;
        // Saved at once, so levels from a miss are kept even if the player leaves before spinning
        // again.
        PlayerPrefs.SetInt("USERLV", user_lv);

        // After a miss the return button comes back in either mode, and casino_flag 2 lets the
        // next tap spin again.
        modoru_b.transform.localPosition = new Vector3(248, -52, 0);

        if (ren_flag == 0) {
            cm_text.text = "店員「残念ハズレね。レベルが"+plus_lv+"だけ上がったわ。続けるならココをタップするか、嫌ならお帰り、坊や」";
            casino_flag = 2;
	    }else{
            cm_text.text = "店員「残念ハズレね。レベルが"+plus_lv+"だけ上がったわ。確変中だからコインを使わずチャレンジできるわよ、坊や」";
            casino_flag = 2;
        }  
      }

      // The spin button is shown again whatever the result, ready for the payout tap or the next
      // spin.
      casino_b.transform.localPosition = new Vector3(0, -274, 0);
  }

	/// <summary>
	/// Pays out a matched line with a level bonus from one of five bands, picked by a 0 to 99 roll:
	/// 90 to 99 (10%) gives 100000 to 499999, 70 to 89 (20%) gives 30000 to 49999, 50 to 69 (20%)
	/// gives 10000 to 29999, 30 to 49 (20%) gives 5000 to 9999, and below 30 (30%) gives 3000 to
	/// 4999. Each upper bound is excluded by int Random.Range.
	/// </summary>
	public void atari_syori() {

    //当たりの処理
    atari_flag = UnityEngine.Random.Range(0,100);

    if (atari_flag >= 90) {
          plus_lv = UnityEngine.Random.Range(100000,500000);
          cm_text.text = "たかしは、大人の階段を登った！レベルが"+plus_lv+"あがった！";
    }else if (atari_flag < 90 && atari_flag >= 70) {
          plus_lv = UnityEngine.Random.Range(30000,50000);
          cm_text.text = "たかしは、過去の自分とサヨナラし、未来を見据えた！レベルが"+plus_lv+"あがった！";
    }else if (atari_flag < 70 && atari_flag >= 50) {
          plus_lv = UnityEngine.Random.Range(10000,30000);
          cm_text.text = "たかしは、強くなった自分をイメージした！レベルが"+plus_lv+"あがった！";
    }else if (atari_flag < 50 && atari_flag >= 30) {
          plus_lv = UnityEngine.Random.Range(5000,10000);
          cm_text.text = "たかしは、自分に何が足りないか真摯にうけとめた！レベルが"+plus_lv+"あがった！";
    }else if (atari_flag < 30) {
          plus_lv = UnityEngine.Random.Range(3000,5000);
          cm_text.text = "たかしは、自分の強さと弱さをノートに書き出した！レベルが"+plus_lv+"あがった！";
    }

    // Back to step 2 so the next tap spins. In the bonus mode the return button stays hidden after
    // this payout, so leaving waits for a later miss or a payout after the bonus mode ends.
    casino_flag = 2;


    //レベル用意して足す
    user_lv = user_lv +plus_lv;
    //戻るボタンポチれる
    if (ren_flag == 0) {modoru_b.transform.localPosition = new Vector3(248, -52, 0);}
    
    //セーブ書き込み
    PlayerPrefs.SetInt("USERLV", user_lv);

  }

  /// <summary>
  /// Leaves the casino. It resets casino_flag and game_mode, slides the casino out to the left and
  /// main in from the right, then ad_hyouji shows the interstitial and rebuilds the main screen so
  /// the new user_lv shows in the status.
  /// </summary>
  public void touch_modoru() {

			OM.SendMessage("sound_idou");

            //遊び方
            casino_flag = 0;

            game_mode = 0;
            mm_text.text = "王様「というわけで、何もしてやれんが引き続きよろしく頼むぞ！」";

			//パネルを移動する処理
			Sequence seq = DOTween.Sequence ();

			//メインパネルを右に置いておき
			seq.Append(casino_p.DOLocalMove(new Vector3(0, 0, 0), 0.1f));
			seq.Append(main_p.DOLocalMove(new Vector3(1000, 0, 0), 0.1f));

			//カジノパネルを左にずらして隠し
			seq.Append(casino_p.DOLocalMove(new Vector3(-1000, 0, 0), 1f));

			//メインパネルを中央に戻し
			seq.Append(main_p.DOLocalMove(new Vector3(0, 0, 0), 1f)).OnComplete(() => ad_hyouji());
	}

  //カジノ終了後にメインへ戻る処理
  public void ad_hyouji() {
  					// Shows the interstitial loaded in Start, then rebuilds the main screen for
  					// the current game_lv, which also resets mm_text to the king's default line.
  					NendAdInterstitial.Instance.Show();
            main_syokika();
  }
#endregion
#region サウンド処理
	/// <summary>
	/// Flips sound_flag between 0 and 1 and swaps go_sonota_b's icon to match; every tap also
	/// replaces mm_text with a credit line.
	/// </summary>
	public void touch_oto()
	{
		mm_text.text = "王様「音データは『ユウラボ音楽工房』様よりお借りしておるぞ」";
    if (sound_flag == 0) {
      sound_flag = 1;
		  go_sonota_b.GetComponent<Image>().sprite = otooff;
      
    } else {
      sound_flag = 0;
      go_sonota_b.GetComponent<Image>().sprite = otoon;
    }
  }
#endregion
}
