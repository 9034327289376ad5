// One test a job, through the levels that the host builds and the host's input commands.
// Screen points: world (x, z) is pixel (10x + 480, 10z + 300); the shop's buttons are at x 891.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with Game.Start, which wipes PlayerPrefs and resets SystemScript's static
/// fields, so the tests share that static state and run one at a time.
/// </summary>
public class JobTests
{
    [Fact]
    public void TitleStartOpensTheMenuAndEndQuits()
    {
        Game.Start("title");
        Play.Run("click 480 250");
        Assert.Equal("menu", Game.Level);
        // The title is loaded again because the first click has already left it for the menu.
        Game.Start("title");
        Play.Run("click 480 150");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StageSelectOpensTheStagesThatProgressAllows()
    {
        // StageAll 0 seals both bb and bbb, 1 opens bb only, and 2 opens both.
        for (var stageAll = 0; stageAll < 3; stageAll++)
        {
            Game.Start("menu", stageAll);
            Assert.Equal(stageAll >= 1 ? "open" : "sealed", Game.Texture("bb"));
            Assert.Equal(stageAll >= 2 ? "open" : "sealed", Game.Texture("bbb"));
        }
        Game.Start("menu", 1);
        Play.Run("move 180 450");
        Assert.Equal("hover", Game.Texture("a"));
        Play.Run("click 180 150");
        Assert.Equal("menu", Game.Level);
        Play.Run("click 180 300");
        Assert.Equal("aa", Game.Level);
    }

    [Fact]
    public void StageStartsWithMoneyLifeAndItsHighScore()
    {
        // These leftover values are set on purpose: loading stage c must reset them to 30 money, 0
        // score and 10 lives.
        SystemScript.Point = 999;
        SystemScript.MainLife = 1;
        Game.Start("menu");
        // The high score is stored after the menu loads and before stage c reads it; c is the
        // third one-letter stage, so its key is scoreA3.
        PlayerPrefs.SetInt("scoreA3", 77);
        Engine.LoadLevel("c");
        Play.Run("wait 0.02");
        Assert.Equal((30, 0, 10, 77), (SystemScript.Point, SystemScript.Score, SystemScript.MainLife, Game.System.HighScore));
        // The HUD draws these six labels in this order, so a status panel's lines start at index
        // 6.
        Assert.Equal(new[] { "Score：", "0", "Money：", "30＄", "HighScore：", "77" }, Engine.drawn);
    }

    [Fact]
    public void ShopArmsTheCursorAndAClickPlacesTheUnitForItsPrice()
    {
        Game.Start("a");
        // Each unit is placed at pixel (button + 100, 300), so UnitA at 663 lands on world (18.3,
        // 0); from 100 money the prices leave 90, 70, 50 and 0.
        foreach (var (button, price, unit) in new[] { (563, 10, "UnitA"), (488, 30, "UnitB"), (413, 50, "UnitC"), (338, 100, "UnitD") })
        {
            SystemScript.Point = 100;
            Play.Run("click 891 " + button);
            Play.Run("click " + (button + 100) + " 300");
            Assert.Equal((100 - price, 1), (SystemScript.Point, Game.Count(unit + "(Clone)")));
            // After the click at 891 38, a click on open ground places nothing and costs nothing,
            // so each purchase starts unarmed.
            Play.Run("click 891 38");
        }
        SystemScript.Point = 100;
        Play.Run("click 891 563");
        // A placement on a wall is refused without charging UnitA's price of 10.
        Play.Run("click 480 450"); // a wall
        Assert.Equal(100, SystemScript.Point);
        Play.Run("click 891 38");
        Play.Run("click 600 200");
        Assert.Equal((100, 1), (SystemScript.Point, Game.Count("UnitA(Clone)")));
        // 99 is one short of UnitD's price of 100, so the click arms nothing and spawns one
        // OffSound clone instead.
        SystemScript.Point = 99;
        var sounds = Game.Count("OffSound(Clone)");
        Play.Run("click 891 338");
        Assert.False(Game.System.targetOn);
        Assert.Equal(sounds + 1, Game.Count("OffSound(Clone)"));
    }

    [Fact]
    public void FoodDroppedBesideAUnitRaisesItsStats()
    {
        Game.Start("a");
        SystemScript.Point = 1000;
        SystemScript.Score = 300;
        // UnitA goes to world (-8, 4) and UnitB to world (12, 4), 20 units apart.
        Play.Run("click 891 563");
        Play.Run("click 400 340");
        Play.Run("click 891 488");
        Play.Run("click 600 340");
        // Each food lands near one unit: x 425, x 375 and pixel (400, 315) are 2.5, 2.5 and 1.5
        // world units from UnitA, and x 625 and x 575 are 2.5 from UnitB.
        foreach (var (button, x) in new[] { (263, 425), (188, 375), (113, 400), (263, 625), (188, 575) })
        {
            Play.Run("click 891 " + button);
            Play.Run("click " + x + " " + (x == 400 ? 315 : 340));
            Play.Run("wait 0.04");
        }
        var a = Game.Get<PlayerA_Behaviour>("UnitA(Clone)");
        // Against the starting stats that its status panel shows (attack 10, speed 1, defence
        // breaking 1, level 1), attack is 10 × 1.5, speed falls by 0.1, defence breaking rises by
        // 0.5, and the three foods add three levels.
        Assert.Equal((15, 0.9f, 1.5f, 4), (a.Attack, a.Speed, a.DefAttack, a.Level));
        // The units cost 10 + 30, leaving 960, so the five foods cost 250 together; the score
        // falls by 500 from 300.
        Assert.Equal((710, -200), (SystemScript.Point, SystemScript.Score));
        var b = Game.Get<PlayerB_Behaviour>("UnitB(Clone)");
        // UnitB's fed stats are read from the PlayerBttack_Behaviour on its child named Player.
        var attack = b.transform.Find("Player").gameObject.GetComponent<PlayerBttack_Behaviour>();
        Assert.Equal((16, 1f), (attack.Attack, attack.Speed));
    }

    [Fact]
    public void ClickingAUnitsWallShowsItsStatusWhileHeld()
    {
        Game.Start("a");
        // The second click lands on the unit just placed, so it shows that unit's status instead
        // of buying again.
        Play.Run("click 891 563");
        Play.Run("click 400 340");
        Play.Run("click 400 340");
        Assert.Equal(new[] { "[iconA]", "攻撃力 : 10", "防御破壊 : 1", "攻撃速度 : 1秒", "レベル : 1" }, Engine.drawn.GetRange(6, 5));
        Play.Run("wait 0.02");
        // One frame later, with no held click, only the six HUD labels are drawn.
        Assert.Equal(6, Engine.drawn.Count);
    }

    [Fact]
    public void WavesComeFromBothEntrancesAndTheFirstEndsWithTheBoss()
    {
        Game.Start("a");
        // A large life keeps enemies that reach the goal from ending the game while the waves run.
        SystemScript.MainLife = 1000000;
        // The first enemies appear between 10.9 s and 11.1 s, one at each entrance.
        Play.Run("wait 10.9");
        Assert.Equal(0, Game.Count("EnemyA(Clone)"));
        Play.Run("wait 0.2");
        Assert.Equal(2, Game.Count("EnemyA(Clone)"));
        SystemScript.Score = 100;
        Play.Run("wait 9");
        // 110 matches 100 × 1.1, the multiplier for money of 50 or less, and the stage starts with
        // 30 money.
        Assert.Equal(110, SystemScript.Score);
        foreach (var waves in new MonoBehaviour[] { Game.Get<WaveScript>("EntranceA"), Game.Get<WaveB_Script>("EntranceB") })
        {
            // Setting the public fields Second and Tarn to 0.02 on both entrances lets the rest of
            // the wave arrive within the loop's 300 × 0.1 s = 30 s.
            waves.GetType().GetField("Second").SetValue(waves, 0.02f);
            waves.GetType().GetField("Tarn").SetValue(waves, 0.02f);
        }
        var bosses = 0;
        for (var step = 0; step < 300; step++)
        {
            Play.Run("wait 0.1");
            // The list is copied first, so destroying enemies does not change the collection being
            // walked.
            foreach (var enemy in System.Linq.Enumerable.ToList(Engine.objects))
                if (enemy.tag == "enemy")
                {
                    bosses += enemy.name == "EnemyK(Clone)" ? 1 : 0;
                    // Each enemy is removed as soon as it is seen, so none reaches the goal and
                    // the boss is counted once.
                    Object.Destroy(enemy);
                }
        }
        Assert.Equal(1, bosses);
    }

    [Fact]
    public void EnemiesWalkThePathAndEachAtTheGoalCostsALife()
    {
        Game.Start("a");
        // At 11.1 s the enemy heads for target1; it has turned to target2 by 21.1 s and to the
        // Goal by 26.1 s.
        Play.Run("wait 11.1");
        var enemy = GameObject.Find("EnemyA(Clone)").GetComponent<enemyBehaviour>();
        Assert.Equal(("enemy", "target1"), (enemy.gameObject.tag, enemy.target.gameObject.name));
        Play.Run("wait 10");
        Assert.Equal("target2", enemy.target.gameObject.name);
        Play.Run("wait 5");
        Assert.Equal("Goal", enemy.target.gameObject.name);
        var life = SystemScript.MainLife;
        // MainLife is read before each wait, so when the loop stops on the destroyed enemy, life
        // holds the value from before it reached the goal; 1000 frames (20 s) bound the loop.
        for (var frame = 0; frame < 1000 && enemy != null; frame++)
        {
            life = SystemScript.MainLife;
            Play.Run("wait 0.02");
        }
        Assert.Equal(life - 1, SystemScript.MainLife);
        SystemScript.MainLife = 10;
        // The boss at world (26, 0) drops MainLife from 10 to 0 within 0.1 s, far more than the
        // single life an ordinary enemy costs.
        Game.Enemy('K', 26, 0);
        Play.Run("wait 0.1");
        Assert.Equal(0, SystemScript.MainLife);
    }

    [Fact]
    public void UnitAHitsAnEnemyInRangeAndAKillPays()
    {
        Game.Start("a");
        Play.Run("click 891 563");
        // Pixel (400, 300) is world (-8, 0), and enemy B starts 6 units away at (-14, 0).
        Play.Run("click 400 300");
        var enemy = Game.Enemy('B', -14, 0).GetComponent<enemyBehaviour>();
        var unit = Game.Get<PlayerA_Behaviour>("UnitA(Clone)");
        for (var frame = 0; frame < 50 && enemy.Life == 20; frame++) Play.Run("wait 0.02");
        Assert.True(unit.targetOn && unit.target == enemy.transform);
        // Attack 10 against defence 1 takes exactly 10 of the starting 20, and one effect clone
        // marks the hit.
        Assert.Equal((1f, 10f, 1), (enemy.Def, enemy.Life, Game.Count("effect(Clone)")));
        Play.Run("wait 0.02");
        Assert.Equal("10", Game.Get<GUIText>("damage(Clone)").text);
        // Half a second later the damage label is gone and no second hit has landed.
        Play.Run("wait 0.5");
        Assert.Equal((0, 10f), (Game.Count("damage(Clone)"), enemy.Life));
        Play.Run("wait 0.6");
        Assert.True(enemy == null);
        // Money was 30 − 10 = 20 after UnitA was bought, so the kill pays 4; the score rises from
        // 0 to 15.
        Assert.Equal((24, 15), (SystemScript.Point, SystemScript.Score));
    }

    [Fact]
    public void UnitBStrikesAroundItOncePerWait()
    {
        Game.Start("a");
        Play.Run("click 891 488");
        // UnitB is at world (-8, 0), 5 units from the enemy at (-13, 0).
        Play.Run("click 400 300");
        var enemy = Game.Enemy('B', -13, 0).GetComponent<enemyBehaviour>();
        var attack = GameObject.Find("UnitB(Clone)").transform.Find("Player");
        var reach = attack.gameObject.GetComponent<SphereCollider>();
        for (var frame = 0; frame < 50 && enemy.Life == 20; frame++) Play.Run("wait 0.02");
        // During the strike the reach collider grows to radius 1.8 and the hit takes 8 of 20 life,
        // while flg stays false.
        Assert.Equal((1.8f, 12f, 1), (reach.radius, enemy.Life, Game.Count("effect(Clone)")));
        Assert.False(attack.gameObject.GetComponent<PlayerBttack_Behaviour>().flg);
        Play.Run("wait 0.1");
        // Within 0.1 s the collider shrinks back to 0.5 and is disabled; flg turns true again
        // after another 0.5 s.
        Assert.Equal((0.5f, false), (reach.radius, reach.enabled));
        Play.Run("wait 0.5");
        Assert.True(attack.gameObject.GetComponent<PlayerBttack_Behaviour>().flg);
    }

    [Fact]
    public void KillingTheBossClearsTheStage()
    {
        Game.Start("a");
        SystemScript.Score = 50;
        // 100000 damage is far above the boss's 3000 life.
        Game.Enemy('K', 10, 0).SendMessage("damageEvent", 100000);
        Play.Run("wait 0.04");
        Assert.Equal(1, Game.Count("gameClear(Clone)"));
        // 1050 is the 50 set here plus 1000 for the kill, stored under scoreA1 for stage a, and
        // StageAll rises from 0 to 1.
        Assert.Equal((1050, 1), (PlayerPrefs.GetInt("scoreA1"), PlayerPrefs.GetInt("StageAll")));
        // The cleared stage stays loaded for just under 4 s and then gives way to the menu.
        Play.Run("wait 3.9");
        Assert.Equal("a", Game.Level);
        Play.Run("wait 0.1");
        Assert.Equal("menu", Game.Level);
    }

    [Fact]
    public void LosingAllLifeEndsTheGameAndSpaceReturnsToTheMenu()
    {
        // Stage b is second in the one-letter set, so its score goes to scoreA2 and its ending is
        // ED.
        Game.Start("b");
        SystemScript.Score = 70;
        SystemScript.MainLife = 0;
        Play.Run("wait 0.02");
        Assert.Equal((1, true, 70), (Game.Count("gameOver(Clone)"), GameObject.Find("GameOverSign").renderer.enabled, PlayerPrefs.GetInt("scoreA2")));
        Play.Run("wait 2");
        Assert.Equal("ED", Game.Level);
        Play.Run("key space");
        Assert.Equal("menu", Game.Level);
    }

    [Fact]
    public void SoundButtonsMuteMusicAndNewSounds()
    {
        Game.Start("a");
        for (var i = 0; i < 30; i++) Object.Instantiate(Game.System.OnSound, Vector3.forward, Quaternion.identity);
        Play.Run("wait 0.02");
        Assert.Equal(1, System.Linq.Enumerable.Count(Engine.objects, g => g.audio != null && g.audio.mute));
        Play.Run("wait 1.8");
        Assert.Equal(0, Game.Count("OnSound(Clone)"));
        // Pixel (69, 170) mutes the music and (36, 170) unmutes it, and the mute outlasts loading
        // level b.
        Play.Run("click 69 170");
        Assert.True(Game.System.audio.mute);
        Engine.LoadLevel("b");
        Play.Run("wait 0.02");
        Assert.True(Game.System.audio.mute);
        Play.Run("click 36 170");
        Assert.False(Game.System.audio.mute);
        // Pixel (69, 127) mutes sounds made afterwards, as the next OffSound clone shows, and (36,
        // 127) unmutes them.
        Play.Run("click 69 127");
        Play.Run("wait 0.02");
        Assert.True(GameObject.Find("OffSound(Clone)").audio.mute);
        Play.Run("click 36 127");
        Play.Run("wait 0.02");
        Assert.False(GameObject.Find("OnSound(Clone)").audio.mute);
    }

    [Fact]
    public void RetryAndTitleButtonsAnswerUntilGameOver()
    {
        // Retry at (52, 84) reloads bb with money back at 30, and (52, 58) goes to the title.
        Game.Start("bb");
        SystemScript.Point = 999;
        Play.Run("click 52 84");
        Play.Run("wait 0.02");
        Assert.Equal(("bb", 30), (Game.Level, SystemScript.Point));
        Play.Run("click 52 58");
        Assert.Equal("title", Game.Level);
        Game.Start("bb");
        // With MainLife at 0 both buttons are ignored, so the level and the 999 money stay.
        SystemScript.MainLife = 0;
        SystemScript.Point = 999;
        Play.Run("click 52 84");
        Play.Run("click 52 58");
        Play.Run("wait 0.02");
        Assert.Equal(("bb", 999), (Game.Level, SystemScript.Point));
    }

    [Fact]
    public void PrincessAndLifeBarFollowTheLife()
    {
        Game.Start("a");
        // The life bar's x scale is life / 10, so 9 gives 0.9; the princess texture steps to B, C
        // and D as life falls to 9, 5 and 2.
        SystemScript.MainLife = 9;
        Play.Run("wait 0.02");
        Assert.Equal(("princessB", 0.9f), (Game.Texture("Princess"), GameObject.Find("Life").transform.localScale.x));
        SystemScript.MainLife = 5;
        Play.Run("wait 0.3");
        Assert.StartsWith("princessC", Game.Texture("Princess"));
        SystemScript.MainLife = 2;
        Play.Run("wait 0.3");
        Assert.StartsWith("princessD", Game.Texture("Princess"));
    }

    [Fact]
    public void TheAttackEffectGoesAfterATenthOfASecond()
    {
        Game.Start("a");
        // The clone of UnitA's attack effect still exists at 0.08 s and is gone by 0.12 s.
        var effect = Game.System.UnitA.Find("Player").gameObject.GetComponent<PlayerAttack_Behaviour>().Sound;
        Object.Instantiate(effect, Vector3.forward, Quaternion.identity);
        Play.Run("wait 0.08");
        Assert.Equal(1, Game.Count("effect(Clone)"));
        Play.Run("wait 0.04");
        Assert.Equal(0, Game.Count("effect(Clone)"));
    }
}
