// Plays the scene's part, since there are no scene files: it makes the objects of a level and
// sets the scripts' fields as a scene would.
using UnityEngine;
using UnityEngine.UI;

public class LevelBuilder
{
    public GameObject rig, plane, model, bullet, splosion, energybar, gyro, framerate, directionallight;

    /// <summary>An object at a position, with a trigger sphere of the radius when it is above 0.</summary>
    public static GameObject Make(string name, string tag, float radius, Vector3 position)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = position;
        if (radius > 0)
        {
            var sphere = made.AddComponent<SphereCollider>();
            sphere.radius = radius;
            sphere.isTrigger = true;
        }
        return made;
    }

    /// <summary>A prefab is kept inactive, so it is not run or touched.</summary>
    public static GameObject Prefab(string name, string tag, float radius)
    {
        var prefab = Make(name, tag, radius, new Vector3(0, 0, 0));
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>The camera rig with the plane as its child, flying along +x from the position.</summary>
    public static LevelBuilder Player(Vector3 position)
    {
        var level = new LevelBuilder();
        level.splosion = Prefab("splosion", "Untagged", 0);
        level.bullet = Prefab("bullet", "bullet", 1);
        level.bullet.AddComponent<Rigidbody>();
        level.bullet.AddComponent<bulletmove>();
        level.energybar = new GameObject("energybar");
        level.gyro = new GameObject("gyro");
        level.framerate = new GameObject("framerate");
        level.directionallight = new GameObject("directional light");
        level.directionallight.AddComponent<Light>().color = new Color(1, 1, 1);

        level.rig = Make("rig", "Player", 2, position);
        level.plane = Make("plane", "Player", 2, position);
        level.plane.transform.parent = level.rig.transform;
        level.rig.transform.rotation = Quaternion.Euler(0, 0, 90);
        level.model = new GameObject("plane model");
        level.model.transform.parent = level.plane.transform;
        level.plane.AddComponent<AudioSource>();

        var controller = level.plane.AddComponent<planecontroller>();
        controller.bullet = level.bullet;
        controller.topoflevel = Make("topoflevel", "Untagged", 0, new Vector3(0, 100, 0));
        controller.leftoflevel = Make("leftoflevel", "Untagged", 0, new Vector3(-100, 0, 0));
        controller.gyro = level.gyro.AddComponent<Image>();
        controller.framerate = level.framerate.AddComponent<Text>();
        var handler = level.plane.AddComponent<DIEHANDER>();
        handler.splosion = level.splosion;
        handler.plane = level.model;
        handler.energybar = level.energybar;
        handler.directionallight = level.directionallight.GetComponent<Light>();
        level.energybar.AddComponent<Image>();
        level.rig.AddComponent<planerotator>().plane = level.plane;
        return level;
    }
}
