// The start: does the engine's part for one script of src/, playing one frame per line of standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Every object gets a Rigidbody2D, an Animator and an Animation holding an "elan-jump" clip
    /// whatever the script, because Play reads all three; any script name other than the three
    /// listed gives null, which Main turns into the usage message.
    /// </summary>
    public static GameObject Build(string script)
    {
        var go = new GameObject();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        var clips = go.AddComponent<Animation>();
        clips.AddClip("elan-jump");
        if (script == "HoldJump") go.AddComponent<HoldJump>();
        else if (script == "PlayerInput") go.AddComponent<PlayerInput>();
        else if (script == "animate") go.AddComponent<animate>().ElanJump = clips;
        else return null;
        return go;
    }

    public static string Play(GameObject go, string line)
    {
        // Each space-separated word is a key event for this frame only, since Frame clears input
        // at its end; a leading '-' marks a release, and an empty line plays a frame with no keys.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) Input.Press(word);
        go.Frame();
        var rb = go.GetComponent<Rigidbody2D>();
        return $"position {go.transform.position} velocity {rb.velocity} rotation {rb.rotation}"
            + string.Concat(go.GetComponent<Animator>().values.Select(v => $" {v.Key} {v.Value}"))
            + $" elan-jump {go.GetComponent<Animation>()["elan-jump"].speed}";
    }

    public static void Main(string[] args)
    {
        var go = args.Length == 1 ? Build(args[0]) : null;
        if (go == null)
        {
            Console.WriteLine("usage: dotnet run -- HoldJump|PlayerInput|animate < frames");
            return;
        }
        string line;
        while ((line = Console.ReadLine()) != null) Console.WriteLine(Play(go, line));
    }
}
