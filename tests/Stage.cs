using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty level 1 with no saved settings and the scripts' static
/// state as a new game has it.</summary>
public abstract class Stage
{
    protected Stage()
    {
        Engine.Reset(1);
        PlayerPrefs.DeleteAll();
        DIEHANDER.hitstaken = 0;
        DIEHANDER.laserhit = false;
        planerotator.checkpointed = false;
        planerotator.checkpointpos = new Vector3(0, 0, 0);
        bossone.phase = 1;
        duckyboss.phase = 1;
    }

    protected static void Run(int steps)
    {
        for (int i = 0; i < steps; i++)
        {
            Engine.Step();
        }
    }

    protected static int Count(string name) => Engine.Objects.Count(o => o.name == name);

    protected static GameObject Thing(string name, string tag, float radius, float x, float y = 0, float z = 0)
    {
        return LevelBuilder.Make(name, tag, radius, new Vector3(x, y, z));
    }

    /// <summary>An enemy of the given script with a rigidbody, its splosion and its player set
    /// where it has those fields, as the scene sets them.</summary>
    protected static Component Enemy(Type type, float x, float y = 0, float z = 0, GameObject player = null)
    {
        var enemy = Thing(type.Name, "enemy", 4, x, y, z);
        enemy.AddComponent<Rigidbody>();
        var script = enemy.AddComponent(type);
        type.GetField("splosion")?.SetValue(script, LevelBuilder.Prefab("splosion", "Untagged", 0));
        type.GetField("player")?.SetValue(script, player);
        return script;
    }

    protected static void Near(float expected, float actual, float within = 0.01f)
    {
        Assert.InRange(actual, expected - within, expected + within);
    }

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= within, $"expected {expected}, was {actual}");
    }

    protected static void Near(Quaternion expected, Quaternion actual)
    {
        float dot = expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w;
        Assert.True(MathF.Abs(dot) > 0.9999f, $"rotations differ by {dot}");
    }
}
