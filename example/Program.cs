// Plays one frame an argument (see Scene.Frame) and prints each frame.
using System;
using UnityEngine;

// With deltaTime at 0.1, speeds of 5 give a factor of 0.5 each frame.
Scene scene = new Scene(5, 5);
// All arguments play on one scene in order, so state carries from frame to frame.
foreach (string frame in args)
{
    scene.Frame(frame);
    Console.WriteLine($"{frame,-10} forward={scene.anim.GetBool("forward"),-5} player {Show(scene.player)} dungeon={PlayerPrefs.GetFloat("DungeonCrawlerCamera")}"
        + $" camera={Enabled<Camera>()} listener={Enabled<AudioListener>()} follow {Show(scene.follow)} top {Show(scene.top)}");
}

string Show(GameObject o) => $"{o.transform.position} yaw {o.transform.eulerAngles.y:F0}";

// Follow is checked first, so it wins when both cameras have the component enabled.
string Enabled<T>() where T : Behaviour => scene.follow.GetComponent<T>().enabled ? "follow" : scene.top.GetComponent<T>().enabled ? "top" : "none";
