// Stands in for the Unity player, which can't be had here: it builds each scene's objects as the
// scene file would, taps the button named on each line of input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only input lines that match a registered name reach the game. Each match calls the same handler
/// that a click would call in the scene.
/// </summary>
public static class Player
{
    /// <summary>
    /// Each entry pairs a tap name with the object that must be active for the tap to work. Several
    /// entries may share a name: each Play level registers its own "Move" and "Hit". Only the entry
    /// whose object is active answers.
    /// </summary>
    static List<(string name, GameObject gameObject, Action tap)> buttons = new List<(string, GameObject, Action)>();
    // Texts, locks and icons, in the order they are printed when they show.
    static List<Behaviour> screen = new List<Behaviour>();
    /// <summary>
    /// Built again with every scene. Show reads its Y position to decide whether the popup text is
    /// printed.
    /// </summary>
    static MessengerController popup;

    public static void Main()
    {
        // Must be set before the first Frame, because Frame calls BuildScene whenever a scene load
        // is pending.
        Engine.BuildScene = Build;
        // The sound and music managers are made once, outside any scene build. Their clips are
        // named so that AudioSource prints "plays click", "plays music" and so on.
        var sound = new GameObject().AddComponent<SoundManager>();
        sound.source = sound.gameObject.AddComponent<AudioSource>();
        sound.clipList = Named<AudioClip>("click", "true", "lose", "point", "floor");
        var music = new GameObject().AddComponent<MusicManager>();
        music.source = music.gameObject.AddComponent<AudioSource>();
        music.bgMusic = Named<AudioClip>("music")[0];
        // Prints the start screen before any input is read.
        Show();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // When no active entry matches the trimmed line, FirstOrDefault gives a default tuple
            // whose tap is null. Nothing runs, and the same screen is printed again.
            buttons.FirstOrDefault(b => b.name == line.Trim() && b.gameObject.activeSelf).tap?.Invoke();
            Show();
        }
    }

    // Runs the frames of a scene load and of the popup's 0.5 s slide, then prints the screen.
    static void Show()
    {
        // Twenty frames of 1/30 s each come to about 0.67 s. That covers a pending load plus the
        // 15 frames of a 0.5 s slide.
        for (int i = 0; i < 20; i++)
            Engine.Frame();
        // A Text prints its text and any other entry is cast to Image and prints its sprite's
        // name, so Shown must only be given these two types.
        var shown = screen.Where(c => c.enabled && c.gameObject.activeSelf).Select(c => c is Text text ? text.text : ((Image)c).sprite.name);
        // Build parks the popup at y 1500, so its text is printed only once the popup rests at 0.
        if (popup.transform.localPosition.y == 0)
            shown = shown.Append(popup.txtContent.text);
        // Gives lines such as "Home | sound on | music on", with the scene name always first.
        Console.WriteLine(string.Join(" | ", shown.Prepend(Engine.scene)));
    }

    static void Build(string scene)
    {
        // The previous scene's components were destroyed by the load, so their buttons and screen
        // entries are dropped.
        buttons.Clear();
        screen.Clear();
        var ui = new GameObject().AddComponent<UiController>();
        // Index 0 is the "on" sprite and index 1 is the "off" sprite.
        ui.sounds = Named<Sprite>("sound on", "sound off");
        ui.musics = Named<Sprite>("music on", "music off");
        popup = new GameObject().AddComponent<MessengerController>();
        popup.transform.localPosition.y = 1500;
        popup.txtContent = popup.gameObject.AddComponent<Text>();
        // The popup buttons can be tapped only while their objects are active.
        popup.btnOk = OnClick("OK", popup.OkClick).AddComponent<Button>();
        popup.btnYes = OnClick("Yes", popup.YesClick).AddComponent<Button>();
        popup.btnNo = OnClick("No", popup.NoClick).AddComponent<Button>();
        if (scene == "Home")
        {
            new GameObject().AddComponent<GPSManager>();
            ui.btnSound = Shown(OnClick("Sound", ui.SoundClick).AddComponent<Image>());
            ui.btnSound.sprite = ui.sounds[0];
            ui.btnMusic = Shown(OnClick("Music", ui.MusicClick).AddComponent<Image>());
            ui.btnMusic.sprite = ui.musics[0];
            OnClick("Play", ui.Play);
            OnClick("Rate", ui.RateGame);
            OnClick("LeaderBoard", ui.ShowLeaderBoard);
        }
        else if (scene == "Chose")
        {
            OnClick("Back", ui.Back);
            var chose = new GameObject().AddComponent<ChoseController>();
            // There are 45 items but only 40 Play levels, so items 41 to 45 lie past the last
            // level.
            chose.listLevel = new LevelItem[45];
            var locked = Named<Sprite>("lock")[0];
            for (int i = 0; i < chose.listLevel.Length; i++)
            {
                var item = chose.listLevel[i] = new GameObject().AddComponent<LevelItem>();
                // The button is named by the 1-based level number and bound to the item's own
                // object.
                OnClick((i + 1).ToString(), item.Click, item.gameObject);
                // Text then lock is the print order for each item. Their enabled flags decide
                // which of the two appear.
                item.txtLevel = Shown(item.gameObject.AddComponent<Text>());
                item.imgLock = Shown(item.gameObject.AddComponent<Image>());
                item.imgLock.sprite = locked;
            }
        }
        else if (scene == "Play")
        {
            var game = new GameObject().AddComponent<GameManager>();
            game.numHit = Shown(game.gameObject.AddComponent<Text>());
            // Placeholder levels: level N has N balls and N + 2 hits.
            game.listLevel = new LevelController[40];
            for (int n = 1; n <= game.listLevel.Length; n++)
            {
                var level = game.listLevel[n - 1] = new GameObject().AddComponent<LevelController>();
                // Levels start inactive, so only the level that GameManager.Start activates
                // answers "Move" and "Hit".
                level.gameObject.SetActive(false);
                // For example, level 1 has 1 ball and 3 hits: one Hit wins, and three Moves bring
                // the count to 0.
                level.numHit = n + 2;
                for (int ball = 0; ball < n; ball++)
                    new GameObject().transform.SetParent(level.transform);
                // Move and the lose check run in a single tap. The loop-local level gives each
                // closure its own level.
                OnClick("Move", () => { level.Move(); level.CheckLose(); }, level.gameObject);
                OnClick("Hit", level.Hit, level.gameObject);
            }
            game.victory = Panel("Victory!", ui);
            game.lose = Panel("Lose!", ui);
        }
    }

    static GameObject Panel(string title, UiController ui)
    {
        // The Back button's object is the panel itself, so RePlay and the title hide and show with
        // it.
        var panel = OnClick("Back", ui.Back);
        OnClick("RePlay", ui.RePlay, panel);
        Shown(panel.AddComponent<Text>()).text = title;
        panel.SetActive(false);
        return panel;
    }

    static GameObject OnClick(string name, Action tap, GameObject gameObject = null)
    {
        // Callers pass null to get a fresh object back and attach components to it.
        gameObject = gameObject ?? new GameObject();
        buttons.Add((name, gameObject, tap));
        return gameObject;
    }

    static T Shown<T>(T graphic) where T : Behaviour
    {
        // The order of Shown calls sets the order in which items are printed.
        screen.Add(graphic);
        return graphic;
    }

    /// <summary>
    /// Makes bare objects that carry only a name, used for clips and sprites.
    /// </summary>
    static T[] Named<T>(params string[] names) where T : UnityEngine.Object, new() =>
        names.Select(name => new T { name = name }).ToArray();
}
