// The start: does the host's part for AnimaSamples on the UnityEngine stand-in. It loads the scene
// below, clicks each button label given and runs that many seconds after it, then prints each
// object that differs from the scene as loaded.
//   dotnet run --project example -- <label> <seconds> [<label> <seconds> ...]
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the scene as path strings and the objects built from them, and compares each object's
/// transform, colours, texture offset and active flag before and after the clicks.
/// </summary>
public static class Program
{
    // One object a line, under the root "AnimaSamples": its path, then the components that it has
    // beside a SpriteRenderer, and #tag.
    static readonly string[] Scene =
    {
        "anima-scalepopup", "anima-scalepopup/popup-window",
        "anima-movepopup", "anima-movepopup/popup-window",
        "anima-loading1", "anima-loading1/loading", "anima-loading1/loading/loading2", "anima-loading1/loading/loading3",
        "anima-loading2", "anima-loading2/loading", "anima-loading2/loading/tips-txt TextMesh", "anima-loading2/loading/blackscreen",
        "anima-main-btn", "anima-main-btn/btns", "anima-main-btn/btns/btn1", "anima-main-btn/btns/btn2", "anima-main-btn/btns/btn3",
        "anima-main-btn/cloud",
        "anima-star", "anima-star/star1 #effect-star", "anima-star/star2 #effect-star", "anima-star/star3 #effect-star",
        "anima-win", "anima-win/battle-win1", "anima-win/battle-win2", "anima-win/battle-win3",
        "anima-win/battle-win3/dungeon-stars1", "anima-win/battle-win3/dungeon-stars1/dungeon-star1",
        "anima-win/battle-win3/anima-exp", "anima-win/battle-win3/anima-exp/exp-txt", "anima-win/battle-light",
        "anima-highlight", "anima-highlight/particle-star",
        "anima-evolve", "anima-evolve/evolve-arrow1", "anima-evolve/evolve-arrow2", "anima-evolve/evolve-light1",
        "anima-evolve/ef-evolve1", "anima-evolve/ef-evolve2",
        "anima-evolve/sample-card1", "anima-evolve/sample-card2", "anima-evolve/sample-card3",
        "anima-forging", "anima-forging/forging-txt", "anima-forging/light-burst", "anima-forging/sample-item",
        "anima-powerup", "anima-powerup/powerup-master", "anima-powerup/particle-powerup ParticleSystem",
        "anima-powerup/particle-powerup2 ParticleSystem", "anima-powerup/powerup-txt",
        "anima-sacrifice", "anima-sacrifice/sacrifice-particle ParticleSystem", "anima-sacrifice/txt",
        "anima-sacrifice/sample-card", "anima-sacrifice/sample-item", "anima-sacrifice/card-highlight",
        "anima-levelup", "anima-levelup/ef-levelup1", "anima-levelup/level-txt", "anima-levelup/level-txt/ef-light1",
        "anima-levelup/levelup-reward",
        "anima-lost", "anima-lost/battle-defeated", "anima-lost/sample-lost-button",
        "anima-secondary-class", "anima-secondary-class/ef-class-change", "anima-secondary-class/class-txt1",
        "anima-secondary-class/class-txt2", "anima-secondary-class/class-txt3",
        "anima-secondary-class/particle-halo ParticleSystem", "anima-secondary-class/halo-light",
        "anima-secondary-class/particle-star-classchange ParticleSystem", "anima-secondary-class/second-aura",
        "anima-status", "anima-status/status", "anima-status/status/ef-st-shoot", "anima-status/status/ef-st-patalysis",
        "anima-status/status/ef-st-atk-up", "anima-status/status/ef-st-atk-down", "anima-status/status/ef-st-def-up",
        "anima-status/status/ef-st-def-down", "anima-status/status/ef-st-silence", "anima-status/status/ef-st-bloodthirsty",
        "anima-status/status/ef-st-aura", "anima-status/status/ef-st-injure",
        "anima-status/heros1", "anima-status/heros1/hero-402-2",
        "anima-status/heros2", "anima-status/heros2/hero-502-1", "anima-status/heros2/hero-503-2",
        "anima-status/battle-drop",
        "anima-battle-begin", "anima-battle-begin/battle-fog", "anima-battle-begin/round-wrapper",
        "anima-battle-begin/heros1", "anima-battle-begin/heros1/hero-101-1", "anima-battle-begin/heros1/hero-102-2",
        "anima-battle-begin/heros2", "anima-battle-begin/heros2/hero-201-1", "anima-battle-begin/heros2/hero-elite-104-3",
        "anima-battle-begin/sample-battle-ui", "anima-battle-begin/tips", "anima-battle-begin/tips/txt TextMesh",
        "anima-battle-begin/btn-start", "anima-battle-begin/highlight", "anima-battle-begin/test-hero2 JingleObject",
        "anima-battle-begin/hp-bars", "anima-battle-begin/hero-shadow",
        "anima-battle-begin/skill-ico", "anima-battle-begin/skill-ico/ico", "anima-battle-begin/skill-ico/txt TextMesh",
        "anima-pray", "anima-pray/kneel1 Animation", "anima-pray/kneel2 Animation", "anima-pray/angel",
        "anima-pray/grid", "anima-pray/star",
        "anima-summon1", "anima-summon1/sample-list-bg3", "anima-summon1/sample-list-bg3/loot-box-light",
        "anima-summon2", "anima-summon2/book1", "anima-summon2/paper", "anima-summon2/paper/page1",
        "anima-summon2/paper/page2", "anima-summon2/paper/page3", "anima-summon2/book2-5", "anima-summon2/book2-5/book2",
        "anima-summon2/book2-5/book3", "anima-summon2/book2-5/book5-pair", "anima-summon2/summon-rune-light",
        "anima-summon2/summon-rune", "anima-summon2/skip-txt", "anima-summon2/plane-silver", "anima-summon2/plane-golden",
        "anima-summon2/magic-aura", "anima-summon2/magic-aura2", "anima-summon2/magic-aura3",
        "anima-summon2/full-light", "anima-summon2/fade",
        "anima-summon3", "anima-summon3/cards",
        "anima-summon3/cards/card1", "anima-summon3/cards/card1/face", "anima-summon3/cards/card1/face/frame",
        "anima-summon3/cards/card1/face/hero", "anima-summon3/cards/card1/face/rank", "anima-summon3/cards/card1/face/name",
        "anima-summon3/cards/card2", "anima-summon3/cards/card2/face", "anima-summon3/cards/card2/face/frame",
        "anima-summon3/cards/card2/face/hero", "anima-summon3/cards/card2/face/rank", "anima-summon3/cards/card2/face/name",
        "anima-summon3/title", "anima-summon3/txt1", "anima-summon3/txt2", "anima-summon3/txt3",
        "anima-summon3/quality", "anima-summon3/particle-anima ParticleSystem", "anima-summon3/draw",
        "anima-tutorial", "anima-tutorial/ico-arrow", "anima-tutorial/tutorial-aura",
        "anima-skip", "anima-skip/skip-txt TextMesh",
    };

    // Every object of the scene by its path, the root as "AnimaSamples"; made anew on each load.
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    /// <summary>
    /// Arguments are read in pairs, so a last label with no seconds after it is never clicked. A
    /// label given with 0 seconds runs no frame, so no OnGUI pass sees it and the next Click
    /// replaces it.
    /// </summary>
    public static void Main(string[] args)
    {
        // Load builds the scene at frame 0, so every Awake has run but no Start, Update or OnGUI
        // yet.
        Host.Load(Build);
        // The snapshot is taken before the first frame, so changes made in Start also count as
        // differences.
        var loaded = Objects.ToDictionary(o => o.Key, o => Describe(o.Value));
        for (var i = 0; i + 1 < args.Length; i += 2)
        {
            Host.Click(args[i]);
            // Seconds become whole frames at 60 a second, rounded: 0.5 gives 30 frames, 0.01 gives
            // 1, and the click is seen in the first of them.
            Host.Run(float.Parse(args[i + 1]));
        }
        // If a script reloaded the level, Build has refilled Objects with new objects under the
        // same paths, so they are compared with the first load's snapshot. Objects made at run
        // time, outside the scene list, are never printed.
        foreach (var o in Objects)
        {
            // Values are paired by their place in the array, and each carries its label, so only
            // the changed ones are printed, e.g. "active False".
            var changed = Describe(o.Value).Where((value, i) => value != loaded[o.Key][i]).ToArray();
            if (changed.Length > 0)
                Console.WriteLine(o.Key + " " + string.Join(" ", changed));
        }
    }

    // The scene builder that the host keeps, and calls again when the level is reloaded.
    public static void Build()
    {
        Objects.Clear();
        var root = Objects["AnimaSamples"] = new GameObject("AnimaSamples");
        // The AudioSource is added first, so it is already on the root when AddComponent calls the
        // AnimaSamples Awake on the next line.
        root.AddComponent(typeof(AudioSource));
        // Awake runs inside this call, before the clip fields below are filled and before any
        // scene object under the root exists.
        var samples = root.AddComponent(typeof(AnimaSamples));
        // Each public AudioClip field gets a clip named after the field, so a played sound prints
        // that field's name.
        foreach (var field in typeof(AnimaSamples).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(samples, new AudioClip { name = field.Name });
        foreach (var line in Scene)
        {
            var words = line.Split(' ');
            // For "anima-loading1/loading/loading2" the name is "loading2" and the parent path is
            // "anima-loading1/loading". With no slash, cut is -1, the whole word is the name and
            // the parent is the root. A parent must come earlier in Scene, or the dictionary
            // lookup throws.
            var cut = words[0].LastIndexOf('/');
            var obj = Objects[words[0]] = new GameObject(words[0].Substring(cut + 1));
            obj.transform.parent = cut < 0 ? root.transform : Objects[words[0].Substring(0, cut)].transform;
            // Every scene object gets a SpriteRenderer, so its color and offset entries are never
            // blank; only the root's are.
            obj.AddComponent(typeof(SpriteRenderer));
            foreach (var word in words.Skip(1))
                if (word.StartsWith("#"))
                    obj.tag = word.Substring(1);
                else
                    obj.AddComponent(typeof(AnimaSamples).Assembly.GetType(word) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + word));
        }
    }

    /// <summary>
    /// Returns seven labelled strings in a fixed order, which Main relies on to pair values before
    /// and after. An entry for a component the object lacks keeps only its label.
    /// </summary>
    static string[] Describe(GameObject obj)
    {
        var t = obj.transform;
        var sprite = obj.renderer as SpriteRenderer;
        var text = obj.GetComponent<TextMesh>();
        return new[]
        {
            "position " + Numbers(t.localPosition.x, t.localPosition.y, t.localPosition.z),
            "scale " + Numbers(t.localScale.x, t.localScale.y, t.localScale.z),
            "rotation " + Numbers(t.localRotation.eulerAngles.x, t.localRotation.eulerAngles.y, t.localRotation.eulerAngles.z),
            "color " + (sprite == null ? "" : Numbers(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a)),
            "text " + (text == null ? "" : Numbers(text.color.r, text.color.g, text.color.b, text.color.a)),
            "offset " + (sprite == null ? "" : Numbers(sprite.sharedMaterial.mainTextureOffset.x, sprite.sharedMaterial.mainTextureOffset.y)),
            "active " + obj.activeSelf,
        };
    }

    // Rounded to two places, with no "-0.00".
    static string Numbers(params float[] values)
    {
        // Math.Round rounds a midpoint of the float's double value to even, so 0.125 gives 0.12.
        // Adding 0.0 turns a -0 result into +0, so -0.001 prints 0.00. The format uses the current
        // culture's decimal separator.
        return "(" + string.Join(", ", values.Select(v => (Math.Round(v, 2) + 0.0).ToString("0.00"))) + ")";
    }
}
