// The start: it plays the engine's part. It builds one level from the real scripts, runs it on
// the lines of its standard input (a count of steps, then the axes and buttons held, as in
// "40 shoot Horizontal=0.5") and prints what came and went at each step.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    const int Level = 1;
    static int step;

    public static void Main()
    {
        // Opens level 1 with an empty scene, so the first Build below and the handler's level
        // check agree on the level number.
        Engine.Reset(Level);
        // A level load destroys every root object not kept by DontDestroyOnLoad before raising
        // this event, so the level is built again only when the loaded level is this one; any
        // other level is left empty.
        SceneManager.activeSceneChanged += (from, to) =>
        {
            // step already counts the step in which the load happened, because the load runs at
            // the end of Engine.Step.
            Console.WriteLine($"step {step}: level {Application.loadedLevel} loaded");
            if (Application.loadedLevel == Level)
            {
                Build();
            }
        };
        Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped, and the input held from the line
            // before stays as it was.
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            // The input is reset for each line and then held for every step of that line; a button
            // counts as pressed only on the step where it newly appears, so "3 shoot" followed by
            // "2 shoot" presses it once in five steps.
            Input.Clear();
            foreach (string word in words.Skip(1))
            {
                // A word with exactly one = is an axis, such as Horizontal=0.5; any other word,
                // even a=b=c, is held as a button.
                string[] axis = word.Split('=');
                if (axis.Length == 2)
                {
                    // Invariant culture keeps 0.5 read as a half whatever the machine's locale.
                    Input.SetAxis(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
                }
                else
                {
                    Input.Hold(word);
                }
            }
            // The first word is the step count: 0 or less runs no step, and a word that is not a
            // number makes int.Parse throw.
            for (int i = int.Parse(words[0]); i > 0; i--)
            {
                // A copy is needed because Engine.Objects is the live list that Step changes.
                var before = new List<GameObject>(Engine.Objects);
                // Both flags are read before the step, so only a change made during it is printed.
                bool checkpointed = planerotator.checkpointed, alive = planecontroller.isalive;
                step++;
                Engine.Step();
                if (planerotator.checkpointed && !checkpointed)
                {
                    Console.WriteLine($"step {step}: checkpoint taken at {planerotator.checkpointpos}");
                }
                if (alive && !planecontroller.isalive)
                {
                    Console.WriteLine($"step {step}: the plane is shot down, hitstaken {DIEHANDER.hitstaken}");
                }
                // Reference identity is used because the stubs' Equals makes every destroyed
                // object equal to null and to every other destroyed one, so default equality could
                // merge them.
                foreach (var made in Engine.Objects.Except<GameObject>(before, ReferenceEqualityComparer.Instance))
                {
                    Console.WriteLine($"step {step}: made {made.name} at {made.transform.position}");
                }
                foreach (var gone in before.Except<GameObject>(Engine.Objects, ReferenceEqualityComparer.Instance))
                {
                    Console.WriteLine($"step {step}: destroyed {gone.name}");
                }
            }
        }
        // Only active objects are found, so none is printed once the plane is destroyed, for
        // example after a load of a level that is not rebuilt.
        var plane = UnityEngine.Object.FindObjectsOfType<planecontroller>();
        Console.WriteLine($"after step {step}: plane at {(plane.Length > 0 ? plane[0].transform.position.ToString() : "none")}, alive {planecontroller.isalive}, hitstaken {DIEHANDER.hitstaken}, level {Application.loadedLevel}");
        // With Level 1 the keys read are level, hitstaken1 and unlocked1.
        foreach (string key in new[] { "level", "hitstaken" + Level, "unlocked" + Level })
        {
            // HasKey tells an unset key from a stored 0, since GetInt answers 0 for both.
            Console.WriteLine($"PlayerPrefs {key} = {(PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key).ToString() : "none")}");
        }
    }

    /// <summary>The flight level: the player, a checkpoint, a wasp to shoot down, a gun that fires
    /// missiles across the way, water below and the level end.</summary>
    static void Build()
    {
        var level = LevelBuilder.Player(new Vector3(0, 0, 0));
        LevelBuilder.Make("checkpoint", "checkpoint", 3, new Vector3(60, 0, 0)).transform.rotation = Quaternion.Euler(0, 0, 90);

        var target = LevelBuilder.Make("wasp", "enemy", 4, new Vector3(150, 0, 0));
        target.AddComponent<Rigidbody>();
        target.AddComponent<wasp>().splosion = level.splosion;

        var missile = LevelBuilder.Prefab("missile", "enemy", 1);
        missile.AddComponent<missile>().splosion = level.splosion;
        var shooter = LevelBuilder.Make("gun", "enemy", 4, new Vector3(200, 0, 30));
        // LookRotation of (0, 0, -1) turns the gun's forward from +z to -z, toward the plane's
        // line at z = 0 from its place at z = 30.
        shooter.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
        var gunscript = shooter.AddComponent<gun>();
        gunscript.player = level.plane;
        gunscript.splosion = level.splosion;
        gunscript.missile = missile;

        LevelBuilder.Make("water", "water", 30, new Vector3(150, -60, 0));
        LevelBuilder.Make("level end", "Finish", 5, new Vector3(400, 0, 0)).AddComponent<loadsavelevel>();
    }
}
