// The rules that the jobs rest on, where a branch can go wrong.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test sets fields or sends messages to one object directly and checks values on both sides
/// of a bracket edge.
/// </summary>
public class RuleTests
{
    [Fact]
    public void FoodARaisesUnitAsAttackByItsBracketAndFoodBStopsAtTheFloor()
    {
        Game.Start("a");
        Play.Run("click 891 563");
        Play.Run("click 400 340");
        Play.Run("wait 0.02");
        var unit = Game.Get<PlayerA_Behaviour>("UnitA(Clone)");
        // Attack is multiplied by 1.5 up to 100, 1.3 up to 300, 1.2 up to 500, 1.1 up to 800, 1.05
        // up to 5000, and not at all above that; the result is whole, so 101 × 1.3 = 131.3 gives
        // 131.
        foreach (var (before, after) in new[] { (100, 150), (101, 131), (300, 390), (301, 361), (500, 600), (501, 551),
                     (800, 880), (801, 841), (5000, 5250), (5001, 5001) })
        {
            unit.Attack = before;
            unit.SendMessage("FoodAEvent");
            Assert.Equal(after, unit.Attack);
        }
        Assert.Equal(5001, unit.transform.Find("Player").gameObject.GetComponent<PlayerAttack_Behaviour>().Attack);
        // FoodB takes 0.1 off a speed of 0.2 but leaves 0.19 unchanged.
        foreach (var (before, after) in new[] { (0.2f, 0.1f), (0.19f, 0.19f) })
        {
            unit.Speed = before;
            unit.SendMessage("FoodBEvent");
            Assert.Equal(after, unit.Speed, 0.0001f);
        }
    }

    [Fact]
    public void DefenceNeverDropsBelowOneAndDividesTheDamage()
    {
        Game.Start("a");
        var enemy = Game.Enemy('D', 0, -25).GetComponent<enemyBehaviour>();
        var boss = Game.Enemy('K', 10, -25).GetComponent<BossBehaviour>();
        Play.Run("wait 0.02");
        var bars = (life: boss.LifePV.localScale.x, defence: boss.DefPV.localScale.x);
        enemy.SendMessage("damageEvent", 12);
        boss.SendMessage("damageEvent", 25);
        // The enemy turns 12 damage into 4, so its 40 life falls to 36, and the boss turns 25 into
        // 2, so its 3000 falls to 2998.
        Assert.Equal((4, 36f, 2, 2998f), (enemy.damage, enemy.Life, boss.damage, boss.Life));
        boss.SendMessage("DefEvent", 5f);
        Assert.Equal(bars.life * 2998 / 3000, boss.LifePV.localScale.x, 0.0001f);
        Assert.Equal(bars.defence / 2, boss.DefPV.localScale.x, 0.0001f);
        enemy.SendMessage("DefEvent", 2.5f);
        boss.SendMessage("DefEvent", 50f);
        // Defence stops at 1 whether it drops by 2.5 or 50, and a further 0.5 leaves it there.
        Assert.Equal((1f, 1f), (enemy.Def, boss.Def));
        enemy.SendMessage("DefEvent", 0.5f);
        boss.SendMessage("DefEvent", 0.5f);
        Assert.Equal((1f, 1f), (enemy.Def, boss.Def));
    }

    [Fact]
    public void ScoreMultiplierFollowsTheMoneyBrackets()
    {
        Game.Start("a");
        var waves = Game.Get<WaveScript>("EntranceA");
        // plusScore is 1.1 up to 50 money, 1.2 up to 100, 1.3 up to 200, 1.4 up to 500 and 1.5
        // above that, and it is updated within one frame.
        foreach (var (money, multiplier) in new[] { (50, 1.1f), (51, 1.2f), (100, 1.2f), (101, 1.3f), (200, 1.3f),
                     (201, 1.4f), (500, 1.4f), (501, 1.5f) })
        {
            SystemScript.Point = money;
            Play.Run("wait 0.02");
            Assert.Equal(multiplier, waves.plusScore, 0.0001f);
        }
    }

    [Fact]
    public void AClearUnlocksTheNextSetAndKeepsTheHigherScore()
    {
        foreach (var (level, stageAll, highScore, unlocked, kept) in new[]
                 {
                     ("aa", 1, 0, 2, 1000), ("aaa", 1, 0, 1, 1000), ("a", 2, 0, 2, 1000), ("e", 0, 5000, 0, 5000),
                 })
        {
            Game.Start("menu", stageAll);
            // The length of the name picks the prefix and its first letter picks the number, so aa
            // is scoreB1 and e is scoreA5.
            var key = (level.Length == 1 ? "scoreA" : level.Length == 2 ? "scoreB" : "scoreC") + (level[0] - 'a' + 1);
            PlayerPrefs.SetInt(key, highScore);
            Engine.LoadLevel(level);
            Play.Run("wait 0.02");
            Game.Enemy('K', 10, 0).SendMessage("damageEvent", 100000);
            Play.Run("wait 0.04");
            // StageAll rises only from aa at 1 and is never lowered, and the kill's 1000 is kept
            // unless the stored score is higher.
            Assert.Equal((unlocked, kept), (PlayerPrefs.GetInt("StageAll"), PlayerPrefs.GetInt(key)));
        }
    }

    [Fact]
    public void GameOverEndsInTheEndingOfTheStagesSet()
    {
        foreach (var (level, ending) in new[] { ("bb", "EDB"), ("eee", "EDC") })
        {
            Game.Start(level);
            SystemScript.MainLife = 0;
            Play.Run("wait 2.1");
            Assert.Equal(ending, Game.Level);
        }
    }
}
