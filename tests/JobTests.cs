/*
 * Runs the jobs of AnimaSamples by name and checks what they leave in the scene and in the console
 * output. The constructor sends Console output to a per-test StringWriter, kills every HOTween
 * tween, builds the scene, and then looks up the AnimaSamples component, so each test starts from
 * a freshly built scene. Most tests click a button, advance time with Host.Run, and read
 * transforms, colours, active flags and particle states by path through Program.Objects. Sounds,
 * particle plays and other messages are checked by counting matching lines in the captured output.
 * The last tests call the AnimaSamples helpers and coroutines directly instead of through buttons.
 */
using System;
using System.IO;
using System.Linq;
using Holoville.HOTween;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of AnimaSamples as the example runs it: the example's scene loaded into the engine
// stand-in, a button clicked, and frames run after it.
public class JobTests
{
    /// <summary>
    /// Collects all console output for one test. Count searches only this writer, so output written
    /// before Console.SetOut is never counted.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    readonly AnimaSamples samples;

    public JobTests()
    {
        // Redirect first, so lines written while the scene loads are captured too. Killing HOTween
        // before the load stops tweens from an earlier test from running during this test's
        // frames.
        Console.SetOut(log);
        HOTween.Kill();
        Host.Load(Program.Build);
        // Taken after Host.Load, so it is the component on the object named AnimaSamples in the
        // newly built scene.
        samples = Program.Objects["AnimaSamples"].GetComponent<AnimaSamples>();
    }

    /// <summary>
    /// A click alone shows no motion. Effects appear only as Host.Run advances time by the given
    /// seconds.
    /// </summary>
    static void Play(string label, float seconds)
    {
        Host.Click(label);
        Host.Run(seconds);
    }

    /// <summary>
    /// Paths name a parent and its children, as in "anima-win/battle-light".
    /// </summary>
    static Transform Place(string path) => Program.Objects[path].transform;

    /// <summary>
    /// Casts the renderer to SpriteRenderer, so a path whose renderer is another type throws
    /// instead of returning a colour.
    /// </summary>
    static Color Tint(string path) => ((SpriteRenderer)Program.Objects[path].renderer).color;

    static Color Text(string path) => Program.Objects[path].GetComponent<TextMesh>().color;

    static bool Active(string path) => Program.Objects[path].activeSelf;

    /// <summary>
    /// Compares each axis separately within 0.01, so one axis that is off reports which component
    /// failed.
    /// </summary>
    static void At(Vector3 actual, float x, float y, float z)
    {
        Assert.Equal(x, actual.x, 0.01);
        Assert.Equal(y, actual.y, 0.01);
        Assert.Equal(z, actual.z, 0.01);
    }

    /// <summary>
    /// TrimEnd drops a trailing carriage return or spaces, so CRLF output still matches. EndsWith
    /// ignores any prefix, so "sound seLost" counts a line such as "[audio] sound seLost".
    /// </summary>
    int Count(string line) => log.ToString().Split('\n').Count(l => l.TrimEnd().EndsWith(line));

    [Fact]
    public void ResetKillsEveryTweenAndCoroutineAndRebuildsTheScene()
    {
        // Two seconds into the win job, Reset runs for one frame (1/60 s). The old light's angle
        // then stays fixed over four more seconds, which shows its tween was killed. A new light
        // object exists, and the coin sound never plays.
        Play("AnimaWin", 2);
        var oldLight = Place("anima-win/battle-light");
        Play("Reset", 1 / 60f);
        var turned = oldLight.rotation.eulerAngles.z;
        Host.Run(4);
        Assert.Equal(turned, oldLight.rotation.eulerAngles.z);
        Assert.NotSame(oldLight, Place("anima-win/battle-light"));
        Assert.Equal(0, Count("sound seRewardCoin"));
        At(Place("anima-win").position, 0, 0, 0);
        // After Reset, another job still starts and logs its sound exactly once.
        Play("AnimaLost", 0.1f);
        Assert.Equal(1, Count("sound seLost"));
    }

    [Fact]
    public void ResetLayerBringsOneGroupForwardAndHidesTheLeftColumn()
    {
        // Clicking pScaleIn after pMoveIn puts the scale popup at z -20 and returns the move popup
        // to z 0.
        Play("pMoveIn", 0.1f);
        Play("pScaleIn", 0.1f);
        Assert.Equal(-20, Place("anima-scalepopup").position.z);
        Assert.Equal(0, Place("anima-movepopup").position.z);
        // One second after AnimaLost, that group still sits at z 0 and no seLost line has been
        // logged yet.
        Play("AnimaLost", 1);
        Assert.Equal(0, Place("anima-lost").position.z);
        Assert.Equal(0, Count("sound seLost"));
    }

    [Fact]
    public void ScalePopupShrinksAwayAndComesBack()
    {
        var window = Place("anima-scalepopup/popup-window");
        // After 0.5 s the window has shrunk to zero and moved to world x 20. pScaleIn restores it
        // to scale (1, 1, 0) at x 0.
        Play("pScaleOut", 0.5f);
        At(window.localScale, 0, 0, 0);
        Assert.Equal(20, window.position.x);
        Play("pScaleIn", 0.5f);
        At(window.localScale, 1, 1, 0);
        Assert.Equal(0, window.position.x);
    }

    [Fact]
    public void MovePopupSlidesInFromAboveAndBack()
    {
        var window = Place("anima-movepopup/popup-window");
        // 0.1 s in, the window is partway down, between y 7.5 and y 0.5. By 0.3 s it rests at the
        // origin.
        Play("pMoveIn", 0.1f);
        Assert.InRange(window.localPosition.y, 0.5f, 7.5f);
        Host.Run(0.2f);
        At(window.localPosition, 0, 0, 0);
        Play("pMoveOut", 0.5f);
        At(window.localPosition, 0, 8, 0);
        // A second pMoveOut followed by pMoveIn must still end with the window at rest at the
        // origin.
        Play("pMoveOut", 0.1f);
        Play("pMoveIn", 0.5f);
        At(window.localPosition, 0, 0, 0);
    }

    [Fact]
    public void LoadingSpinsItsRingsBothWaysAndScalesInAndOut()
    {
        Play("loadingIn", 0.5f);
        // eulerAngles reports z in the range 0 to 360, so these ranges also catch a ring turned
        // the other way. A turn of -135, for example, reads as 225.
        Assert.InRange(Place("anima-loading1/loading/loading2").rotation.eulerAngles.z, 90, 180);
        Assert.InRange(Place("anima-loading1/loading/loading3").rotation.eulerAngles.z, 180, 270);
        At(Place("anima-loading1/loading").localScale, 1, 1, 0);
        Play("loadingOut", 0.5f);
        At(Place("anima-loading1/loading").localScale, 0, 0, 0);
    }

    [Fact]
    public void Loading2DarkensThenClearsTheScreenAndTheTips()
    {
        // At 1.2 s the screen is opaque black: alpha 1, red 0. After three more seconds both the
        // screen and the tips text have faded to alpha 0.
        Play("loading2", 1.2f);
        Assert.Equal(1, Tint("anima-loading2/loading/blackscreen").a, 0.01);
        Assert.Equal(0, Tint("anima-loading2/loading/blackscreen").r, 0.01);
        Host.Run(3);
        Assert.Equal(0, Tint("anima-loading2/loading/blackscreen").a, 0.01);
        Assert.Equal(0, Text("anima-loading2/loading/tips-txt").a, 0.01);
    }

    [Fact]
    public void MainButtonsRiseAndTheCloudScrolls()
    {
        Play("AnimaMainBtn", 1);
        // Enumerating a Transform visits its direct children, so every button under btns must end
        // at local y 1.
        foreach (Transform button in Place("anima-main-btn/btns"))
            Assert.Equal(1, button.localPosition.y, 0.01);
        var offset = Program.Objects["anima-main-btn/cloud"].renderer.sharedMaterial.mainTextureOffset;
        Assert.InRange(offset.x, 0.04f, 0.06f);
        // The cloud scrolls diagonally. An x offset of 0.05 requires a y offset of -0.01.
        Assert.Equal(-offset.x / 5, offset.y, 0.001);
    }

    [Fact]
    public void StarsTwinkleOneAfterAnother()
    {
        // At 0.35 s star1 has reached half scale and zero alpha while star3 is still at full
        // scale, so the stars twinkle in turn.
        Play("[x]AnimaStar", 0.35f);
        At(Place("anima-star/star1").localScale, 0.5f, 0.5f, 1);
        Assert.Equal(0, Tint("anima-star/star1").a, 0.01);
        At(Place("anima-star/star3").localScale, 1, 1, 1);
    }

    [Fact]
    public void WinRaisesTheBannerAndHidesTheFlash()
    {
        // After six seconds the banner rests at y 2.6, the flash and light objects are inactive,
        // and each sound has played once.
        Play("AnimaWin", 6);
        Assert.Equal(2.6, Place("anima-win/battle-win1").position.y, 0.01);
        Assert.False(Active("anima-win/battle-win2"));
        Assert.False(Active("anima-win/battle-light"));
        Assert.Equal(1, Count("sound seWin"));
        Assert.Equal(1, Count("sound seRewardCoin"));
    }

    [Fact]
    public void HighlightLapsItsRectangle()
    {
        var star = Place("anima-highlight/particle-star");
        // The sequence starts moving on the frame after the click.
        Play("[x]AnimaHighlight", 43 / 60f);
        // About 0.717 s in, the star is at the rectangle's corner (1.6, -0.55). After 0.7 s more
        // it is back at the origin, so one lap has finished.
        At(star.localPosition, 1.6f, -0.55f, 0);
        Host.Run(0.7f);
        At(star.localPosition, 0, 0, 0);
    }

    [Fact]
    public void EvolveScalesTheCardsAndSendsTheTitlesAway()
    {
        // The titles leave to x -10 and x 10 while the cards settle at 0.9 and 1.1 scale.
        Play("AnimaEvolve", 1);
        Assert.Equal(-10, Place("anima-evolve/ef-evolve1").position.x, 0.01);
        Assert.Equal(10, Place("anima-evolve/ef-evolve2").position.x, 0.01);
        At(Place("anima-evolve/sample-card1").localScale, 0.9f, 0.9f, 1);
        At(Place("anima-evolve/sample-card3").localScale, 1.1f, 1.1f, 1);
        Assert.True(Place("anima-evolve/evolve-light1").rotation.eulerAngles.z > 0);
        Assert.True(Program.Objects["anima-evolve/evolve-arrow2"].renderer.sharedMaterial.mainTextureOffset.x < 0);
        Assert.Equal(1, Count("sound seEvolve1"));
    }

    [Fact]
    public void ForgingRaisesTheTextPulsesTheItemAndParksTheText()
    {
        var item = Place("anima-forging/sample-item");
        Play("AnimaForging", 0.3f);
        // Between 1.01 and 1.15 at 0.3 s shows the pulse is still under way. By 1.0 s the item is
        // back to scale 1.
        Assert.InRange(item.localScale.x, 1.01f, 1.15f);
        Host.Run(0.7f);
        Assert.Equal(-0.1, Place("anima-forging/forging-txt").position.y, 0.01);
        Assert.Equal(-0.3, Place("anima-forging/light-burst").position.y, 0.01);
        At(item.localScale, 1, 1, 1);
        Host.Run(1.5f);
        // At 2.5 s the text has gone to y 10.
        Assert.Equal(10, Place("anima-forging/forging-txt").position.y, 0.01);
    }

    [Fact]
    public void PowerupShrinksTheMasterAndParksTheText()
    {
        // The master ends at 0.28 scale, and the text is parked at (0, 10, 1) after two seconds.
        Play("AnimaPowerup", 2);
        At(Place("anima-powerup/powerup-master").localScale, 0.28f, 0.28f, 1);
        At(Place("anima-powerup/powerup-txt").position, 0, 10, 1);
        Assert.True(Program.Objects["anima-powerup/particle-powerup2"].particleSystem.isPlaying);
        Assert.Equal(1, Count("sound seEnhance"));
    }

    [Fact]
    public void SacrificeTurnsTheCardIntoLight()
    {
        Play("AnimaSacrifice", 5.5f);
        Assert.False(Active("anima-sacrifice/sample-card"));
        At(Place("anima-sacrifice/card-highlight").localScale, 1.2f, 0.8f, 1);
        Assert.Equal(0, Tint("anima-sacrifice/card-highlight").a, 0.01);
        // Played exactly once and stopped again by 5.5 s.
        Assert.Equal(1, Count("particles play sacrifice-particle"));
        Assert.False(Program.Objects["anima-sacrifice/sacrifice-particle"].particleSystem.isPlaying);
    }

    [Fact]
    public void LevelupSlidesTheTitleAndTurnsTheLight()
    {
        Play("AnimaLevelup", 2);
        Assert.Equal(-10, Place("anima-levelup/ef-levelup1").position.x, 0.01);
        // At two seconds the light has turned to between 50 and 70 degrees.
        Assert.InRange(Place("anima-levelup/level-txt/ef-light1").rotation.eulerAngles.z, 50, 70);
        Assert.Equal(1, Count("sound seLevelup"));
    }

    [Fact]
    public void LostRaisesTheTitle()
    {
        Play("AnimaLost", 3);
        Assert.Equal(1.5, Place("anima-lost/battle-defeated").position.y, 0.01);
        Assert.Equal(1, Count("sound seLost"));
    }

    [Fact]
    public void SecondaryClassEndsWithTheThirdTextAndNoHalo()
    {
        // At ten seconds only the third text is visible, the halo is off and its particles have
        // stopped. The star particles are still playing.
        Play("AnimaSecondaryClass", 10);
        Assert.Equal(2, Place("anima-secondary-class/ef-class-change").position.y, 0.01);
        Assert.Equal(0, Tint("anima-secondary-class/class-txt1").a, 0.01);
        Assert.Equal(0, Tint("anima-secondary-class/class-txt2").a, 0.01);
        Assert.Equal(1, Tint("anima-secondary-class/class-txt3").a, 0.01);
        Assert.False(Active("anima-secondary-class/halo-light"));
        Assert.False(Program.Objects["anima-secondary-class/particle-halo"].particleSystem.isPlaying);
        Assert.True(Program.Objects["anima-secondary-class/particle-star-classchange"].particleSystem.isPlaying);
    }

    [Fact]
    public void PraySwitchesBothFiguresEveryFiveSeconds()
    {
        // At 6 s both figures play the "kneel2" clip. Five seconds later the first figure has
        // switched to "pray".
        Play("AnimaPray", 6);
        Assert.True(Program.Objects["anima-pray/kneel1"].animation.IsPlaying("kneel2"));
        Assert.True(Program.Objects["anima-pray/kneel2"].animation.IsPlaying("kneel2"));
        At(Place("anima-pray/star").localScale, 1, 1, 1);
        Host.Run(5);
        Assert.True(Program.Objects["anima-pray/kneel1"].animation.IsPlaying("pray"));
        // At 11 s the grid has turned to between 190 and 200 degrees.
        Assert.InRange(Place("anima-pray/grid").rotation.eulerAngles.z, 190, 200);
    }

    [Fact]
    public void Summon1TurnsTheLootLight()
    {
        Play("AnimaSummon1", 2.5f);
        // At 2.5 s the loot light has turned to between 80 and 100 degrees.
        Assert.InRange(Place("anima-summon1/sample-list-bg3/loot-box-light").rotation.eulerAngles.z, 80, 100);
        Assert.Equal(1, Count("sound seBook"));
    }

    [Theory]
    [InlineData("SummonSilver", 2.1f)]
    [InlineData("SummonGloden", 3)]
    public void Summon2FlipsBooksAndPagesUnderTheSkipText(string label, float auraScale)
    {
        // Both labels run the same book and page job and differ only in the final aura scale, 2.1
        // or 3. The skip text is at y -3 after 2 s and at y 11 after 5.5 s.
        Play(label, 2);
        Assert.Equal(-3, Place("anima-skip/skip-txt").localPosition.y);
        Host.Run(3.5f);
        Assert.Equal(11, Place("anima-skip/skip-txt").localPosition.y);
        At(Place("anima-summon2/book1").localPosition, 10, 8, 0);
        Assert.Equal(15, Place("anima-summon2/book2-5/book2").localPosition.x);
        Assert.Equal(0, Place("anima-summon2/book2-5/book5-pair").localPosition.x);
        Assert.Equal(15, Place("anima-summon2/paper/page3").localPosition.x);
        Assert.Equal(auraScale, Place("anima-summon2/magic-aura").localScale.x, 0.01);
        // One page-turn sound is logged for each of the five flips.
        Assert.Equal(5, Count("sound seTurnPage"));
    }

    [Fact]
    public void Summon3DealsTheCardsInRows()
    {
        // After three seconds the first two cards are 0.7 apart in the same row at y 1.05.
        Play("SummonResult", 3);
        At(Place("anima-summon3/cards/card1").localPosition, -1.4f, 1.05f, 0);
        At(Place("anima-summon3/cards/card2").localPosition, -0.7f, 1.05f, 0);
        At(Place("anima-summon3/cards/card2/face/name").localScale, 0.5f, 0.5f, 0);
        Assert.Equal(8.2, Place("anima-summon3/draw").position.y, 0.01);
        Assert.True(Program.Objects["anima-summon3/particle-anima"].particleSystem.isPlaying);
    }

    [Fact]
    public void BattleBeginWobblesTheHeroWithoutDriftAndCastsTheSkill()
    {
        var hero = Place("anima-battle-begin/test-hero2");
        Play("BattleBegin", 0.5f);
        // At 0.5 s the hero is mid-wobble, slightly below scale 1.
        Assert.InRange(hero.localScale.x, 0.96f, 0.99f);
        Host.Run(1.9f);
        // At 2.4 s the hero in the first group is still at x -7.25. By 12 s it, the elite hero and
        // the hero's own scale are all back at their rest values, with no drift.
        Assert.Equal(-7.25, Place("anima-battle-begin/heros1/hero-102-2").localPosition.x, 0.01);
        Host.Run(9.6f);
        At(hero.localScale, 1, 1, 1);
        Assert.Equal(0, Place("anima-battle-begin/heros1/hero-102-2").localPosition.x, 0.01);
        // Only one skill cast is logged in twelve seconds.
        Assert.Equal(1, Count("###  casting skill ###"));
        Assert.Equal(0, Place("anima-battle-begin/heros2/hero-elite-104-3").localPosition.x, 0.01);
        Assert.Equal(4.8, Place("anima-battle-begin/tips").localPosition.y, 0.01);
        Assert.False(Active("anima-battle-begin/highlight"));
        Assert.Equal(0, Tint("anima-battle-begin/battle-fog").a, 0.01);
    }

    [Fact]
    public void BattleStatusKillsAHeroAndFliesTheDropAway()
    {
        Play("BattleStatus", 2.55f);
        // At 2.55 s the drop is just above its start. By 6 s it has flown to (-4.2, 2.9) and faded
        // out.
        Assert.InRange(Place("anima-status/battle-drop").localPosition.y, 0.01f, 0.5f);
        Host.Run(3.45f);
        At(Place("anima-status/battle-drop").localPosition, -4.2f, 2.9f, 0);
        Assert.Equal(0, Tint("anima-status/battle-drop").a, 0.01);
        // The dead hero grows to 1.5 scale while fading to alpha 0, and the death sound plays
        // once.
        At(Place("anima-status/heros2/hero-503-2").localScale, 1.5f, 1.5f, 1);
        Assert.Equal(0, Tint("anima-status/heros2/hero-503-2").a, 0.01);
        Assert.Equal(1, Count("sound seDie"));
    }

    [Fact]
    public void TutorialShrinksTheAuraOnEveryLoop()
    {
        Play("Tutorial", 1);
        // At 1 s the aura is at zero scale. At 2.1 s it is back at full scale, so it restarts from
        // full size on each loop.
        At(Place("anima-tutorial/tutorial-aura").localScale, 0, 0, 1);
        Host.Run(1.1f);
        At(Place("anima-tutorial/tutorial-aura").localScale, 1, 1, 1);
    }

    [Fact]
    public void GameSpaceMapsScreenPixelsToTheWorld()
    {
        // With no element, pixel (580, 220) at z 3 maps to world (1, 1, 3), and the given z is
        // kept.
        At(samples.GameSpace(null, 580, 220, 3), 1, 1, 3);
    }

    [Fact]
    public void GameSpaceOffsetsByTheElementAndTakesItsDepthForZeroZ()
    {
        var element = Program.Objects["anima-win/battle-win1"];
        // After setting scale (2, 4, 6), pixel (480, 320) at z 0 maps to (1, -2, 6). The z of 6
        // matches the element's scale z.
        element.transform.localScale = new Vector3(2, 4, 6);
        At(samples.GameSpace(element, 480, 320, 0), 1, -2, 6);
    }

    [Fact]
    public void GameSpaceOffsetTakesPixelsFromThePosition()
    {
        var element = Program.Objects["anima-win/battle-win1"];
        element.transform.position = new Vector3(1, 1, 0);
        // From position (1, 1, 0), the pixel offset (100, 50) gives (0, 0.5, 0).
        At(samples.GameSpaceOffset(element, 100, 50, 0), 0, 0.5f, 0);
    }

    [Fact]
    public void PlugVector3ReplacesOnlyTheComponentsGiven()
    {
        var element = Program.Objects["anima-win/battle-win1"];
        element.transform.position = new Vector3(1, 2, 3);
        // A null argument keeps that axis of the current position. Only y becomes 2.6.
        At(samples.PlugVector3(element, null, 2.6f, null), 1, 2.6f, 3);
    }

    [Fact]
    public void PlugVector3TakesZeroAndFalseAsNotGiven()
    {
        var element = Program.Objects["anima-win/battle-win1"];
        element.transform.position = new Vector3(1, 2, 3);
        // Zero and false keep x and y. The double 4.0 replaces z.
        At(samples.PlugVector3(element, 0, false, 4.0), 1, 2, 4);
    }

    [Fact]
    public void TestLogsOnceASecond()
    {
        // Started directly, not through a button. Three "aaa" lines within 2.5 s mean the first is
        // logged without waiting a second.
        samples.StartCoroutine_Auto(samples.test());
        Host.Run(2.5f);
        Assert.Equal(3, Count("aaa"));
    }

    [Fact]
    public void ResetLayerWithNoRootLogsAndMovesNothing()
    {
        // Renaming the root makes ResetLayer's lookup fail. It then logs one message and leaves
        // anima-win at z 0.
        Program.Objects["AnimaSamples"].name = "renamed";
        samples.ResetLayer(Program.Objects["anima-win"]);
        Assert.Equal(1, Count("### GameObject not find"));
        Assert.Equal(0, Place("anima-win").position.z);
    }

    [Fact]
    public void PopUpWindowWithAnUnknownModeChangesNothing()
    {
        var window = Program.Objects["anima-scalepopup/popup-window"];
        // With the mode "spin", one second later the window's scale and local position are still
        // at their start values.
        samples.StartCoroutine_Auto(samples.PopUpWindow(window, "spin", 2, false, false));
        Host.Run(1);
        At(window.transform.localScale, 1, 1, 1);
        At(window.transform.localPosition, 0, 0, 0);
    }
}
