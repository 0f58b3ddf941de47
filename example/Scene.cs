// The engine's part: the scene it would load, Start sent once, then each frame the keys,
// Update, the physics' collisions, the walk clip's root motion and LateUpdate.
using System;
using System.Linq;
using UnityEngine;

public class Scene
{
    public readonly GameObject player = new GameObject(), follow = NewCamera(0, 2, -5), top = NewCamera(0, 10, 0), rig = new GameObject();
    public readonly Animator anim;
    public readonly WalkingScript walking;
    public readonly CameraScript cameraScript;

    public Scene(float rotationSpeed, float cameraSpeed)
    {
        Time.deltaTime = 0.1f;
        anim = player.AddComponent<Animator>();
        walking = player.AddComponent<WalkingScript>();
        walking.rotationSpeed = rotationSpeed;
        cameraScript = rig.AddComponent<CameraScript>();
        cameraScript.target = player;
        cameraScript.Cameraf = follow;
        cameraScript.Camerad = top;
        cameraScript.cameraSpeed = cameraSpeed;
        Send("Start");
    }

    static GameObject NewCamera(float x, float y, float z)
    {
        GameObject camera = new GameObject();
        camera.transform.position = new Vector3(x, y, z);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        return camera;
    }

    public void Send(string message)
    {
        foreach (GameObject o in new[] { player, follow, top, rig })
        {
            o.SendMessage(message);
        }
    }

    // One frame: keys joined by +, - for none, bump for a collision, hit=TAG for a controller hit.
    public void Frame(string frame)
    {
        string[] items = frame == "-" ? new string[0] : frame.Split('+');
        Input.SetKeys(items.Where(i => i != "bump" && !i.StartsWith("hit=")).Select(Enum.Parse<KeyCode>).ToList());
        Send("Update");
        foreach (string item in items)
        {
            if (item == "bump")
            {
                player.SendMessage("OnCollisionEnter", new Collision());
            }
            else if (item.StartsWith("hit="))
            {
                player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = new GameObject { tag = item.Substring(4) } });
            }
        }
        // Root motion: 1 unit a second along the facing while walking.
        if (anim.GetBool("forward"))
        {
            player.transform.position += player.transform.rotation * new Vector3(0, 0, Time.deltaTime);
        }
        Send("LateUpdate");
    }
}
