// Starts a level as the host does, from empty PlayerPrefs and the scripts' static state at its start.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static void Start(string level, int stageAll = 0)
    {
        Engine.UsePlayerPrefsFile(null);
        PlayerPrefs.SetInt("StageAll", stageAll);
        // These statics outlive a level and a test, so each start resets them; the assembly runs
        // tests one at a time.
        SystemScript.BGMOff = false;
        SystemScript.Se = true;
        SystemScript.soundInt = 0;
        Engine.quit = false;
        Engine.buildLevel = Levels.Build;
        Engine.LoadLevel(level);
        Play.Run("wait 0.02");
    }

    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public static string Level => Levels.loaded[^1];

    public static SystemScript System => Get<SystemScript>("Main");

    public static string Texture(string name) => GameObject.Find(name).renderer.material.mainTexture.name;

    public static int Count(string name) => Engine.objects.Count(g => g.name == name);

    // An enemy (or the boss, K) already sent on from the entrance, at world (x, z), heading for the goal.
    public static GameObject Enemy(char letter, float x, float z)
    {
        var prefab = (Transform) typeof(WaveScript).GetField("Enemy" + letter).GetValue(Get<WaveScript>("EntranceA"));
        var enemy = ((Transform) Object.Instantiate(prefab, new Vector3(x, 1, z), Quaternion.identity)).gameObject;
        // Prefabs start as "enemynull"; the tag and the goal stand in for an entrance sending the
        // enemy on.
        enemy.tag = "enemy";
        enemy.SendMessage("targetEvent", GameObject.Find("Goal").transform);
        return enemy;
    }
}
