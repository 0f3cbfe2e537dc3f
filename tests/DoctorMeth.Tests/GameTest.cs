using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts Play's scene as a fresh start of the app would, with its own persistentDataPath.</summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Each test gets its own directory, so saves never leak between tests.
    /// </summary>
    readonly string _dir = Path.Combine(Path.GetTempPath(), "doctormeth-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Application.persistentDataPath = _dir;
        // the statics that a new process starts without (those with initializers never change)
        foreach (Type t in typeof(game).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters && t.TypeInitializer == null))
        {
            // Value types get their default and references get null. Consts and readonly fields
            // are left alone.
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
    }

    public void Dispose()
    {
        // Clears what any test set, so the next test starts without it.
        Environment.SetEnvironmentVariable("FB_FRIENDS", null);
        Directory.Delete(_dir, true);
    }

    protected string SavePath { get { return Path.Combine(_dir, "sav0.ion"); } }

    /// <summary>A save line with no progress yet: the street owned, no houses, music and sound on.</summary>
    protected static string[] NewSave()
    {
        // 80 fields: markers c, u, a, h and co at 6, 29, 48, 64 and 70. Slots are -1 for empty,
        // and the banker timer is 1800 s.
        return ("m&c|0|0|0|60|0|c|1|0" + string.Concat(Enumerable.Repeat("|0", 20)) + "|u" + string.Concat(Enumerable.Repeat("|0", 18))
            + "|a" + string.Concat(Enumerable.Repeat("|0", 15)) + "|h|0|0|0|0|0|co|0|-1|-1|-1|-1|0|1800|True|True").Split('|');
    }

    // save indexes: grams 1, cash 3, totals 2 and 4, play time 5, house i count 7+2i and workers 8+2i, upgrades 30+,
    // achievements 49+, managers 65+, slots 72..75, houses owned 76, banker timer 77
    protected static string[] Owning(string[] save, int house, int workers, int slot)
    {
        // House 1 uses indexes 9 and 10, and slot 1 uses index 72.
        save[7 + 2 * house] = "1";
        save[8 + 2 * house] = workers.ToString();
        save[71 + slot] = house.ToString();
        save[76] = (int.Parse(save[76]) + 1).ToString();
        return save;
    }

    protected string Start(string[] save = null)
    {
        if (save != null)
        {
            Directory.CreateDirectory(_dir);
            // The game reads its save as Base64 of UTF-8 text joined by '|'.
            File.WriteAllText(SavePath, Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Join("|", save))));
        }
        Play.Load("Game");
        // Waits past the tutorial's first message, which arrives at about 1 s.
        Play.Wait(2);
        return Play.Describe();
    }

    protected static string Tap(string name)
    {
        Assert.True(Play.Tap(name), name + " is not on screen:\n" + Play.Describe());
        return Play.Describe();
    }

    protected static string Command(string line) { return Play.Command(line); }

    protected static Inventory Inventory { get { return game.SharedInstance.SharedInventory; } }
    protected static Menu Menu { get { return game.SharedInstance.gameMenu; } }

    protected static GameObject Find(string path)
    {
        // Tries the relative path under every transform. The first match wins, and the result is
        // null when none matches.
        return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.Find(path)).FirstOrDefault(t => t != null)?.gameObject;
    }
}
