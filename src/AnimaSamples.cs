/*
 * Plays a gallery of interface animation samples, each started by an immediate-mode GUI button. A
 * click in OnGUI first calls ResetLayer, which sets every child of the AnimaSamples object to
 * depth 0, moves the chosen sample's root to z -20 and hides the guarded button column. It then
 * calls a sample method that finds its parts by hierarchy path and animates them with HOTween
 * tweens and sequences, mostly in coroutines paced by WaitForSeconds. Shared state is
 * guiButtonShow, cleared by any ResetLayer and restored only by the Reset reload, and
 * heroWarpAnimaTmp, which heroWarpAnima hands to AnimaBattleBegin. Start initialises HOTween, and
 * Reset kills every tween before reloading.
 */
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
/// <summary>
/// Needs an AudioSource on the same GameObject, because every sound is played through the audio
/// shortcut property. It also needs a scene object named AnimaSamples whose direct children are the
/// sample roots that ResetLayer reorders in depth. Each sample method looks its objects up by path
/// string on every run, so renaming or reparenting a scene object means changing the matching
/// string here.
/// </summary>
public class AnimaSamples : MonoBehaviour
{
    /// <summary>
    /// Sound effects assigned in the Inspector and played with PlayOneShot, so sounds from
    /// overlapping samples can play at the same time on the one AudioSource.
    /// </summary>
    public AudioClip seWin;
    public AudioClip seLost;
    public AudioClip seEvolve1;
    public AudioClip seEvolve2;
    public AudioClip seForge;
    public AudioClip seSacrifice;
    public AudioClip seRewardCoin;
    public AudioClip seLevelup;
    public AudioClip seEnhance;
    public AudioClip seSecondaryClass;
    public AudioClip seDie;
    public AudioClip seGetTreasure;
    public AudioClip seGetTreasure2;
    public AudioClip seSummon;
    public AudioClip seSelect;
    public AudioClip seCancel;
    public AudioClip seBook;
    public AudioClip seGacha;
    public AudioClip seTurnPage;
    public AudioClip seGetRare;
    /// <summary>
    /// Starts true and is set false by every ResetLayer call, so after any sample button is pressed
    /// the guarded button columns in OnGUI stop drawing. Only the Reset button's scene reload
    /// brings back a fresh instance with it true again. The pop-up and loading buttons are drawn
    /// outside that guard and stay available.
    /// </summary>
    bool guiButtonShow = true;
    /// <summary>
    /// Holds the last Sequence built by heroWarpAnima, typed as object. AnimaBattleBegin reads it
    /// right after each StartCoroutine_Auto(heroWarpAnima(...)) call. This works because a started
    /// coroutine runs up to its first yield before StartCoroutine returns, and heroWarpAnima
    /// assigns this field before it yields.
    /// </summary>
    object heroWarpAnimaTmp;
    public virtual void Awake()
    {
    }
    /// <summary>
    /// Runs HOTween.Init once when the component starts, which happens before any OnGUI click can
    /// create a tween.
    /// </summary>
    public virtual void Start()
    {
        HOTween.Init();
    }
    public virtual void Update()
    {
    }
    /// <summary>
    /// Gives one sample its own depth. Every direct child of AnimaSamples gets z 0, then gobj gets
    /// z -20, leaving the chosen sample 20 units apart on z from all the others. The children are
    /// reset first, so a sample moved by an earlier click returns to 0 before the new one is moved.
    /// </summary>
    public virtual void ResetLayer(GameObject gobj)
    {
        // Cleared before the try block, so the guarded buttons disappear even when a lookup below
        // fails.
        guiButtonShow = false;
        try
        {
            // GameObject.Find is repeated for the loop bound and for each child access. It returns
            // null when no active object has that name, and the resulting NullReferenceException
            // lands in the catch below.
            for (var i = 0; i < GameObject.Find("AnimaSamples").transform.childCount; i++)
            {
                // Transform.position returns a Vector3 struct copy, so the z change only takes
                // effect once the copy is written back two lines later.
                Vector3 childPosition = GameObject.Find("AnimaSamples").transform.GetChild(i).transform.position;
                childPosition.z = 0;
                GameObject.Find("AnimaSamples").transform.GetChild(i).transform.position = childPosition;
            }
            Vector3 layerPosition = gobj.transform.position;
            // gobj is null when OnGUI's Find misses the sample name. gobj.transform then throws,
            // and the catch logs instead of letting the exception leave OnGUI. By that point every
            // sample has already been flattened to z 0.
            layerPosition.z = -20;
            gobj.transform.position = layerPosition;
        }
        catch (System.Exception)
        {
            Debug.Log("### GameObject not find");
        }
    }
    /// <summary>
    /// Unity may call OnGUI several times a frame, but GUI.Button returns true only during the
    /// event that completes the click, so each branch runs once per click. Rects are pixel
    /// positions from the top-left of the screen. Each branch passes ResetLayer the root of the
    /// sample it then starts.
    /// </summary>
    public virtual void OnGUI()
    {
        if ((GUI.Button(new Rect(800, 20, 120, 30), "Reset")))
        {
            // Kills all HOTween tweens before reloading the current scene, so no running tween or
            // sequence keeps pointing at objects the reload destroys. The reload also stops this
            // component's coroutines and recreates it with guiButtonShow true.
            HOTween.Kill();
            Application.LoadLevel(Application.loadedLevel);
        }
        // These pop-up and loading buttons sit outside the guiButtonShow check, so they can be
        // pressed again and again. Each press goes through PopUpWindow, which ends the window's
        // previous tween first.
        if ((GUI.Button(new Rect(210, 10, 75, 30), "pScaleIn")))
        {
            ResetLayer(GameObject.Find("anima-scalepopup"));
            AnimaPopupScaleIn();
        }
        if ((GUI.Button(new Rect(290, 10, 75, 25), "pScaleOut")))
        {
            ResetLayer(GameObject.Find("anima-scalepopup"));
            AnimaPopupScaleOut();
        }
        if ((GUI.Button(new Rect(370, 10, 75, 30), "pMoveIn")))
        {
            ResetLayer(GameObject.Find("anima-movepopup"));
            AnimaPopupMoveIn();
        }
        if ((GUI.Button(new Rect(450, 10, 75, 25), "pMoveOut")))
        {
            ResetLayer(GameObject.Find("anima-movepopup"));
            AnimaPopupMoveOut();
        }
        if ((GUI.Button(new Rect(210, 40, 75, 25), "loadingIn")))
        {
            ResetLayer(GameObject.Find("anima-loading1"));
            AnimaLoading1("in");
        }
        if ((GUI.Button(new Rect(290, 40, 75, 25), "loadingOut")))
        {
            ResetLayer(GameObject.Find("anima-loading1"));
            AnimaLoading1("out");
        }
        if ((GUI.Button(new Rect(370, 40, 75, 25), "loading2")))
        {
            ResetLayer(GameObject.Find("anima-loading2"));
            // StartCoroutine_Auto starts the IEnumerator as a coroutine on this component. The
            // method runs to its first yield at once and resumes on later frames.
            StartCoroutine_Auto(AnimaLoading2());
        }
        try
        {
            // Only the buttons inside this check are hidden after the first ResetLayer call. An
            // exception from a sample started here, thrown before that sample's first yield, is
            // caught below and logged. Work a coroutine does after a yield runs outside this try
            // block.
            if (guiButtonShow)
            {
                if ((GUI.Button(new Rect(50, 20, 120, 30), "AnimaMainBtn")))
                {
                    ResetLayer(GameObject.Find("anima-main-btn"));
                    AnimaMainBtn();
                }
                if ((GUI.Button(new Rect(50, 60, 120, 30), "[x]AnimaStar")))
                {
                    ResetLayer(GameObject.Find("anima-star"));
                    AnimaStars();
                }
                if ((GUI.Button(new Rect(50, 100, 120, 30), "AnimaWin")))
                {
                    ResetLayer(GameObject.Find("anima-win"));
                    StartCoroutine_Auto(AnimaWin());
                }
                if ((GUI.Button(new Rect(50, 140, 120, 30), "[x]AnimaHighlight")))
                {
                    ResetLayer(GameObject.Find("anima-highlight"));
                    AnimaHighlight();
                }
                if ((GUI.Button(new Rect(50, 180, 120, 30), "AnimaEvolve")))
                {
                    ResetLayer(GameObject.Find("anima-evolve"));
                    StartCoroutine_Auto(AnimaEvolve());
                }
                if ((GUI.Button(new Rect(50, 220, 120, 30), "AnimaForging")))
                {
                    ResetLayer(GameObject.Find("anima-forging"));
                    StartCoroutine_Auto(AnimaForging());
                }
                if ((GUI.Button(new Rect(50, 260, 120, 30), "AnimaPowerup")))
                {
                    ResetLayer(GameObject.Find("anima-powerup"));
                    StartCoroutine_Auto(AnimaPowerup());
                }
                if ((GUI.Button(new Rect(50, 300, 120, 30), "AnimaSacrifice")))
                {
                    ResetLayer(GameObject.Find("anima-sacrifice"));
                    StartCoroutine_Auto(AnimaSacrifice());
                }
                if ((GUI.Button(new Rect(50, 340, 120, 30), "AnimaLevelup")))
                {
                    ResetLayer(GameObject.Find("anima-levelup"));
                    StartCoroutine_Auto(AnimaLevelup());
                }
                if ((GUI.Button(new Rect(50, 380, 120, 30), "AnimaLost")))
                {
                    ResetLayer(GameObject.Find("anima-lost"));
                    StartCoroutine_Auto(AnimaLost());
                }
                if ((GUI.Button(new Rect(50, 420, 120, 30), "AnimaSecondaryClass")))
                {
                    ResetLayer(GameObject.Find("anima-secondary-class"));
                    StartCoroutine_Auto(AnimaSecondaryClass());
                }
                if ((GUI.Button(new Rect(50, 460, 120, 30), "AnimaPray")))
                {
                    ResetLayer(GameObject.Find("anima-pray"));
                    StartCoroutine_Auto(AnimaPray());
                }
                if ((GUI.Button(new Rect(50, 500, 120, 30), "AnimaSummon1")))
                {
                    ResetLayer(GameObject.Find("anima-summon1"));
                    AnimaSummon1();
                }
                // Both summon buttons share the anima-summon2 root and differ only in the
                // summonType string, which AnimaSummon2 matches exactly against "silver" and
                // "golden".
                if ((GUI.Button(new Rect(50, 540, 120, 30), "SummonSilver")))
                {
                    ResetLayer(GameObject.Find("anima-summon2"));
                    StartCoroutine_Auto(AnimaSummon2("silver"));
                }
                if ((GUI.Button(new Rect(170, 540, 120, 30), "SummonGloden")))
                {
                    ResetLayer(GameObject.Find("anima-summon2"));
                    StartCoroutine_Auto(AnimaSummon2("golden"));
                }
                if ((GUI.Button(new Rect(50, 580, 120, 30), "SummonResult")))
                {
                    ResetLayer(GameObject.Find("anima-summon3"));
                    StartCoroutine_Auto(AnimaSummon3());
                }
                if ((GUI.Button(new Rect(800, 200, 120, 30), "BattleBegin")))
                {
                    ResetLayer(GameObject.Find("anima-battle-begin"));
                    StartCoroutine_Auto(AnimaBattleBegin());
                }
                if ((GUI.Button(new Rect(800, 240, 120, 30), "BattleStatus")))
                {
                    ResetLayer(GameObject.Find("anima-status"));
                    StartCoroutine_Auto(AnimaStatus());
                }
                if ((GUI.Button(new Rect(800, 560, 120, 30), "Tutorial")))
                {
                    ResetLayer(GameObject.Find("anima-tutorial"));
                    AnimaTutorial();
                }
            }
        }
        catch (System.Exception)
        {
            Debug.Log("### OnGUI ERROR");
        }
    }
    /// <summary>
    /// Converts a pixel-style position, with y growing downward, into world units at 100 pixels per
    /// unit, centred on pixel (480, 320). With an element, half its renderer bounds width is added
    /// and half its height subtracted, so (x, y) marks the element's top-left corner rather than
    /// its centre. Example with no element: x 580, y 220 gives (1, 1). With a 2 by 1 unit element,
    /// the same point gives (2, 0.5).
    /// </summary>
    public virtual Vector3 GameSpace(GameObject selfElem, int x, int y, int z)
    {
        var newX = default(float);
        var newY = default(float);
        var newZ = default(float);
        var elemOffsetX = default(float);
        var elemOffsetY = default(float);
        var elemOffsetZ = default(float);
        if ((selfElem == null))
        {
            elemOffsetX = 0;
            elemOffsetY = 0;
            elemOffsetZ = 0;
        }
        else
        {
            // renderer.bounds is the world-space bounding box, so the offsets follow the element's
            // current scale and rotation.
            elemOffsetX = (selfElem.renderer.bounds.size.x / 2);
            elemOffsetY = (selfElem.renderer.bounds.size.y / 2);
            elemOffsetZ = selfElem.renderer.bounds.size.z;
        }
        newX = ((x - 480) / 100.0f + elemOffsetX);
        newY = ((320 - y) / 100.0f - elemOffsetY);
        // A z of 0 cannot be passed through as a value. It selects the element's bounds depth
        // instead, which is 0 when selfElem is null.
        if ((z != 0))
        {
            newZ = z;
        }
        else
        {
            newZ = elemOffsetZ;
        }
        return new Vector3(newX, newY, newZ);
    }
    /// <summary>
    /// Returns the element's current world position minus an offset. The offset's x and y are
    /// pixels at 100 per unit, while its z is in world units and is not scaled. Example: position
    /// (1, 1, 0) with x 50, y -100 and z 2 gives (0.5, 2, -2). selfElem must not be null, since its
    /// transform is read first.
    /// </summary>
    public virtual Vector3 GameSpaceOffset(GameObject selfElem, int x, int y, int z)
    {
        var selfVector = selfElem.transform.position;
        var newX = default(float);
        var newY = default(float);
        var offsetVector3 = default(Vector3);
        newX = (x / 100.0f);
        newY = (y / 100.0f);
        offsetVector3 = new Vector3(newX, newY, z);
        return (selfVector - offsetVector3);
    }
    /// <summary>
    /// Builds a target position from the element's current one, replacing only the components whose
    /// argument is truthy under the Boo runtime's ToBool. A null argument keeps that component.
    /// AnimaWin passes (null, 2.6f, null) to get a point with the element's own x and z and a world
    /// y of 2.6. Whichever value is chosen is unboxed to float with UnboxSingle.
    /// </summary>
    public virtual Vector3 PlugVector3(GameObject selfElem, object x, object y, object z)
    {
        var selfVector = selfElem.transform.position;
        selfVector.x = RuntimeServices.UnboxSingle(RuntimeServices.ToBool(x) ? x : selfVector.x);
        selfVector.y = RuntimeServices.UnboxSingle(RuntimeServices.ToBool(y) ? y : selfVector.y);
        selfVector.z = RuntimeServices.UnboxSingle(RuntimeServices.ToBool(z) ? z : selfVector.z);
        return selfVector;
    }
    /// <summary>
    /// Logs once per pass, forever. Each pass waits one second and then one extra frame, so the gap
    /// is slightly over a second. It stops only when its coroutine is stopped or this object is
    /// destroyed.
    /// </summary>
    public virtual IEnumerator test()
    {
        for (; ; )
        {
            Debug.Log("aaa");
            yield return new WaitForSeconds(1);
            yield return null;
        }
    }
    /// <summary>
    /// Starts two independent effects. First, each child of btns rises one unit in local space over
    /// 0.2 s, staggered 0.1 s apart by index, so child 3 starts at 0.3 s. Second, the cloud
    /// material's texture offset scrolls by (10, -2) over 200 s in an endless restarting loop.
    /// </summary>
    public virtual void AnimaMainBtn()
    {
        var mainBtnElem = GameObject.Find("anima-main-btn/btns");
        var cloudElem = GameObject.Find("anima-main-btn/cloud");
        for (var i = 0; i < mainBtnElem.transform.childCount; i++)
        {
            // The true argument makes (0, 1, 0) relative, so every button ends one unit above
            // where it stood. A second press would add another unit, but the button guard hides
            // this button until a reload.
            HOTween.To(
                mainBtnElem.transform.GetChild(i), 
                0.2f, 
                "localPosition", 
                new Vector3(0, 1, 0), 
                true, 
                EaseType.EaseOutSine, 
                0.1f * i);
        }
        var animaSequence = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        // sharedMaterial is the material used by every renderer that shares it, so the scroll also
        // moves any other object drawn with that material. The offsets are whole texture widths,
        // so when the loop restarts at its starting offset a repeating texture lines up the same
        // way.
        animaSequence.Append(
                                HOTween.To(
                                            cloudElem.renderer.sharedMaterial, 
                                            200, 
                                            "mainTextureOffset", 
                                            new Vector2(10, -2), 
                                            true, 
                                            EaseType.Linear, 
                                            0));
        animaSequence.Play();
    }
    /// <summary>
    /// Makes one star pulse forever. At sequence time 0 it shrinks to half size and fades out over
    /// 0.3 s, and at 0.7 s it grows to 1.2 and fades back in to alpha 0.85 over 0.4 s. The tween
    /// parameters also carry their own Delay values on top of the insert times.
    /// </summary>
    public virtual IEnumerator AnimaStar(GameObject elem_star, float delayTime)
    {
        var starAnima1 = new TweenParms().Prop(
                                                "localScale", 
                                                new Vector3(0.5f, 0.5f, 1), 
                                                false).Ease(EaseType.EaseInSine).Delay(0.5f);
        var starAnima1A = new TweenParms().Prop(
                                                "color", 
                                                new Color(1, 1, 1, 0), 
                                                false).Ease(EaseType.EaseInSine).Delay(0.5f);
        var starAnima2 = new TweenParms().Prop(
                                                "localScale", 
                                                new Vector3(1.2f, 1.2f, 1), 
                                                false).Ease(EaseType.EaseOutSine).Delay(0f);
        var starAnima2A = new TweenParms().Prop(
                                                "color", 
                                                new Color(1, 1, 1, 0.85f), 
                                                false).Ease(EaseType.EaseOutSine).Delay(0f);
        var animaSequence = new Sequence(new SequenceParms().Loops(-1));
        animaSequence.Insert(0f, HOTween.To(elem_star.transform, 0.3f, starAnima1));
        animaSequence.Insert(0f, HOTween.To(elem_star.renderer, 0.3f, starAnima1A));
        animaSequence.Insert(0.7f, HOTween.To(elem_star.transform, 0.4f, starAnima2));
        // The fade-in is inserted at 0.7 plus delayTime while the regrowth stays at 0.7, so a star
        // with a larger delay regains its size before its colour returns. For delayTime 0.4, the
        // alpha tween starts at 1.1 s.
        animaSequence.Insert(0.7f + delayTime, HOTween.To(elem_star.renderer, 0.4f, starAnima2A));
        // The whole sequence is built first and only started after delayTime, so the stars
        // staggered by AnimaStars pulse out of phase with each other.
        yield return new WaitForSeconds(delayTime);
        animaSequence.Play();
    }
    public virtual void AnimaStars()
    {
        // Every object tagged effect-star gets a pulse whose start is delayed by index / 5
        // seconds: 0, 0.2, 0.4 and so on. The order of the returned array decides which star gets
        // which delay, and an empty array starts nothing.
        var starArr = GameObject.FindGameObjectsWithTag("effect-star");
        for (var i = 0; i < starArr.Length; i++)
        {
            StartCoroutine_Auto(AnimaStar(starArr[i], i * 1.0f / 5));
        }
    }
    /// <summary>
    /// Victory sequence, timed from the call. The win sound plays at 0 and the banner and rotating
    /// light start at 0.5 s. The second banner is centred at 0.8 s, then blown up and faded at 1.5
    /// s. The first banner moves up and the light shrinks at 2.7 s, and the result panel grows at
    /// 3.2 s. At 4.2 s the experience text starts bouncing, and at 4.7 s the first star pops in
    /// with the coin sound.
    /// </summary>
    public virtual IEnumerator AnimaWin()
    {
        var battleWin1 = GameObject.Find("anima-win/battle-win1");
        var battleWin2 = GameObject.Find("anima-win/battle-win2");
        var battleWin3 = GameObject.Find("anima-win/battle-win3");
        var battleLight = GameObject.Find("anima-win/battle-light");
        var battleStar1 = GameObject.Find("anima-win/battle-win3/dungeon-stars1/dungeon-star1");
        var battleExp = GameObject.Find("anima-win/battle-win3/anima-exp/exp-txt");
        audio.PlayOneShot(seWin);
        yield return new WaitForSeconds(0.5f);
        HOTween.To(battleWin1.transform, 0.3f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseInSine, 0);
        // The light is placed at local z -4 before it grows. Its scale tween waits 1 s, so it
        // appears a second after the banner begins scaling.
        battleLight.transform.localPosition = new Vector3(0, 0, -4);
        HOTween.To(battleLight.transform, 0.2f, "localScale", new Vector3(2, 2, 1), false, EaseType.EaseInSine, 1);
        // The rotation is relative: each 10 s loop adds one full turn about z. This gives a steady
        // spin that lasts until the sequence is killed at 4.2 s.
        var animaSequence = new Sequence(new SequenceParms().Loops(-1));
        animaSequence.Insert(0, HOTween.To(battleLight.transform, 10, "rotation", new Vector3(0, 0, 360), true, EaseType.Linear, 0));
        animaSequence.Play();
        yield return new WaitForSeconds(0.3f);
        // Each of the two assignments changes one component. Together they place the second banner
        // at local (0, 0) while keeping its z.
        battleWin2.transform.localPosition = new Vector3(0, 
                                                         battleWin2.transform.localPosition.y, 
                                                         battleWin2.transform.localPosition.z);
        battleWin2.transform.localPosition = new Vector3(battleWin2.transform.localPosition.x, 
                                                         0, 
                                                         battleWin2.transform.localPosition.z);
        yield return new WaitForSeconds(0.7f);
        HOTween.To(battleWin2.transform, 0.5f, "localScale", new Vector3(2, 2, 1), false, EaseType.EaseInSine, 0);
        HOTween.To(battleWin2.renderer, 0.5f, "color", new Color(1, 1, 1, 0), false, EaseType.EaseInSine, 0);
        yield return new WaitForSeconds(1.2f);
        // Deactivated after its fade has ended (a 0.5 s tween inside a 1.2 s wait).
        // GameObject.Find does not return inactive objects, so this banner cannot be found again
        // until the scene is reloaded.
        battleWin2.SetActive(false);
        // PlugVector3 keeps the banner's own x and z and supplies world y 2.6 as the target.
        HOTween.To(battleWin1.transform, 0.3f, "position", PlugVector3(battleWin1, null, 2.6f, null), false, EaseType.EaseInSine, 0);
        HOTween.To(battleLight.transform, 0.3f, "localScale", new Vector3(0, 0, -4), false, EaseType.EaseInSine, 0);
        yield return new WaitForSeconds(0.5f);
        battleLight.SetActive(false);
        HOTween.To(battleWin3.transform, 0.5f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1);
        // Stops the banners' tweens and the light's spin before the looping bounce starts. The
        // spin sequence is killed through its reference.
        HOTween.Kill(battleWin1);
        HOTween.Kill(battleWin2);
        HOTween.Kill(battleWin3);
        HOTween.Kill(animaSequence);
        battleExp.transform.localScale = new Vector3(1, 1, 1);
        // One bounce pass is up 0.07, down 0.07, up 0.05, down 0.05, then a 1 s rest, 1.8 s in
        // all. The relative steps add up to zero, so every pass ends where it started and the text
        // does not drift.
        var animaFrogJump = new Sequence(new SequenceParms().Loops(-1));
        animaFrogJump.Append(
            HOTween.To(battleExp.transform, 0.2f, "position", new Vector3(0, 0.07f, 0), true, EaseType.Linear, 0));
        animaFrogJump.Append(
            HOTween.To(battleExp.transform, 0.2f, "position", new Vector3(0, -0.07f, 0), true, EaseType.Linear, 0));
        animaFrogJump.Append(
            HOTween.To(battleExp.transform, 0.2f, "position", new Vector3(0, 0.05f, 0), true, EaseType.Linear, 0));
        animaFrogJump.Append(
            HOTween.To(battleExp.transform, 0.2f, "position", new Vector3(0, -0.05f, 0), true, EaseType.Linear, 0));
        animaFrogJump.AppendInterval(1);
        animaFrogJump.Play();
        yield return new WaitForSeconds(0.5f);
        // The star is set to double size and tweened back to 1, so it appears to drop into place.
        battleStar1.transform.localScale = new Vector3(2, 2, 1);
        HOTween.To(battleStar1.transform, 0.3f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseOutSine, 0);
        audio.PlayOneShot(seRewardCoin);
    }
    /// <summary>
    /// Moves a particle object around a rectangle forever: 1.6 right in 0.5 s, 0.55 down in 0.2 s,
    /// 1.6 left, then 0.55 up, 1.4 s per lap. The steps cancel out, so each lap closes on the
    /// starting point.
    /// </summary>
    public virtual void AnimaHighlight()
    {
        var animaElem = GameObject.Find("anima-highlight/particle-star");
        var animaSequence = new Sequence(new SequenceParms().Loops(-1));
        animaSequence.Append(HOTween.To(animaElem.transform, 0.5f, "position", new Vector3(1.6f, 0, 0), true, EaseType.Linear, 0));
        animaSequence.Append(HOTween.To(animaElem.transform, 0.2f, "position", new Vector3(0, -0.55f, 0), true, EaseType.Linear, 0));
        animaSequence.Append(HOTween.To(animaElem.transform, 0.5f, "position", new Vector3(-1.6f, 0, 0), true, EaseType.Linear, 0));
        animaSequence.Append(HOTween.To(animaElem.transform, 0.2f, "position", new Vector3(0, 0.55f, 0), true, EaseType.Linear, 0));
        animaSequence.Play();
    }
    /// <summary>
    /// Evolution effect. At once the three cards scale (the third after 0.15 s) and the first
    /// evolve sound plays. At 0.3 s the outer cards start bobbing 0.1 units in opposite phase and
    /// the two titles slide 10 world units apart. At 0.6 s the light starts spinning once per 10 s
    /// and both arrow textures start scrolling.
    /// </summary>
    public virtual IEnumerator AnimaEvolve()
    {
        var evolveArrow1 = GameObject.Find("anima-evolve/evolve-arrow1");
        var evolveArrow2 = GameObject.Find("anima-evolve/evolve-arrow2");
        var evolveLight1 = GameObject.Find("anima-evolve/evolve-light1");
        var evolveTitle1 = GameObject.Find("anima-evolve/ef-evolve1");
        var evolveTitle2 = GameObject.Find("anima-evolve/ef-evolve2");
        var sampleCard1 = GameObject.Find("anima-evolve/sample-card1");
        var sampleCard2 = GameObject.Find("anima-evolve/sample-card2");
        var sampleCard3 = GameObject.Find("anima-evolve/sample-card3");
        audio.PlayOneShot(seEvolve1);
        HOTween.To(sampleCard1.transform, 0.3f, "localScale", new Vector3(0.9f, 0.9f, 1), false, EaseType.EaseOutBounce, 0f);
        HOTween.To(sampleCard2.transform, 0.3f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseInOutBack, 0f);
        // The scales are absolute: 0.9, 1 and 1.1 give the three cards different final sizes.
        HOTween.To(sampleCard3.transform, 0.3f, "localScale", new Vector3(1.1f, 1.1f, 1), false, EaseType.EaseOutBounce, 0.15f);
        yield return new WaitForSeconds(0.3f);
        var animaCard1 = new Sequence(new SequenceParms().Loops(-1));
        // Card 1 goes up then down while card 3 goes down then up. Each pass takes 0.4 s with zero
        // net movement, so the two cards bob against each other.
        var animaCard3 = new Sequence(new SequenceParms().Loops(-1));
        animaCard1.Append(
            HOTween.To(sampleCard1.transform, 0.2f, "localPosition", new Vector3(0, 0.1f, 0), true, EaseType.Linear, 0));
        animaCard1.Append(
            HOTween.To(sampleCard1.transform, 0.2f, "localPosition", new Vector3(0, -0.1f, 0), true, EaseType.Linear, 0));
        animaCard3.Append(
            HOTween.To(sampleCard3.transform, 0.2f, "localPosition", new Vector3(0, -0.1f, 0), true, EaseType.Linear, 0));
        animaCard3.Append(
            HOTween.To(sampleCard3.transform, 0.2f, "localPosition", new Vector3(0, 0.1f, 0), true, EaseType.Linear, 0));
        animaCard1.Play();
        animaCard3.Play();
        HOTween.To(evolveTitle1.transform, 0.2f, "position", new Vector3(-10, 0, 0), true, EaseType.EaseInBounce, 0);
        HOTween.To(evolveTitle2.transform, 0.2f, "position", new Vector3(10, 0, 0), true, EaseType.EaseInBounce, 0);
        yield return new WaitForSeconds(0.3f);
        var evolveLight1Animation = new Sequence(new SequenceParms().Loops(-1));
        evolveLight1Animation.Insert(0, HOTween.To(
                                                    evolveLight1.transform, 
                                                    10, 
                                                    "rotation", 
                                                    new Vector3(0, 0, 360), 
                                                    true, 
                                                    EaseType.Linear, 
                                                    0));
        evolveLight1Animation.Play();
        var evolveArrow1Animation = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        // Scrolls like the main-button cloud, here toward -x at 20 widths per 200 s, or 0.1
        // texture width per second.
        evolveArrow1Animation.Append(HOTween.To(evolveArrow1.renderer.sharedMaterial, 200, "mainTextureOffset", new Vector2(-20, 0), true, EaseType.Linear, 0));
        evolveArrow1Animation.Play();
        var evolveArrow2Animation = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        evolveArrow2Animation.Append(HOTween.To(evolveArrow2.renderer.sharedMaterial, 200, "mainTextureOffset", new Vector2(-20, 0), true, EaseType.Linear, 0));
        evolveArrow2Animation.Play();
    }
    /// <summary>
    /// Forging effect. The text and light burst are placed at fixed heights, the forge sound plays,
    /// the text rises 0.33 units in 0.5 s, and the item pulses twice. After 2 s the text is moved
    /// to world y 10.
    /// </summary>
    public virtual IEnumerator AnimaForging()
    {
        var forgingTxt = GameObject.Find("anima-forging/forging-txt");
        var lightBurst = GameObject.Find("anima-forging/light-burst");
        var sampleItem = GameObject.Find("anima-forging/sample-item");
        // Deactivating the burst before moving it and reactivating it afterwards re-enables it at
        // the new height. Anything its components start on enable therefore begins from there.
        lightBurst.SetActive(false);
        forgingTxt.transform.position = new Vector3(forgingTxt.transform.position.x, 
                                                    -0.43f, 
                                                    forgingTxt.transform.position.z);
        lightBurst.transform.position = new Vector3(lightBurst.transform.position.x, 
                                                    -0.3f, 
                                                    lightBurst.transform.position.z);
        lightBurst.SetActive(true);
        audio.PlayOneShot(seForge);
        // The rise is relative to the y of -0.43 set above, so the text ends at world y -0.10.
        HOTween.To(forgingTxt.transform, 0.5f, "position", new Vector3(0, 0.33f, 0), true, EaseType.EaseOutSine, 0);
        // Loops(2) plays the grow-then-shrink pulse twice: +0.15 then -0.15 on x and y, 0.4 s per
        // pass, 0.8 s in all, ending at the starting scale.
        var animaSampleItem = new Sequence(new SequenceParms().Loops(2, LoopType.Restart));
        animaSampleItem.Append(HOTween.To(sampleItem.transform, 0.2f, "localScale", new Vector3(0.15f, 0.15f, 0), true, EaseType.Linear, 0));
        animaSampleItem.Append(HOTween.To(sampleItem.transform, 0.2f, "localScale", new Vector3(-0.15f, -0.15f, 0), true, EaseType.Linear, 0));
        animaSampleItem.Play();
        yield return new WaitForSeconds(2);
        // By 2 s the 0.5 s rise has long finished. The text is then moved to world y 10, the same
        // height AnimaPowerup moves its text to.
        forgingTxt.transform.position = new Vector3(forgingTxt.transform.position.x, 
                                                    10, 
                                                    forgingTxt.transform.position.z);
        HOTween.Kill(forgingTxt);
    }
    /// <summary>
    /// Power-up effect. The first particle starts at once. After 0.5 s the master image swells to
    /// 0.38 with an overshoot, while the second particle and the enhance sound start. After 1.2 s
    /// the text is brought to z 1 and bounces up to double size while the master shrinks to 0.28.
    /// After 1.7 s the text is moved to x 0, y 10.
    /// </summary>
    public virtual IEnumerator AnimaPowerup()
    {
        var powerupMaster = GameObject.Find("anima-powerup/powerup-master");
        var powerupParticle = GameObject.Find("anima-powerup/particle-powerup");
        var powerupParticle2 = GameObject.Find("anima-powerup/particle-powerup2");
        var powerupTxt = GameObject.Find("anima-powerup/powerup-txt");
        powerupParticle.particleSystem.Play();
        yield return new WaitForSeconds(0.5f);
        HOTween.To(powerupMaster.transform, 0.3f, "localScale", new Vector3(0.38f, 0.38f, 1), false, EaseType.EaseOutBack, 0);
        powerupParticle2.particleSystem.Play();
        audio.PlayOneShot(seEnhance);
        yield return new WaitForSeconds(0.7f);
        // Only Z is set to 1.
        powerupTxt.transform.position = new Vector3(powerupTxt.transform.position.x, 
                                                    powerupTxt.transform.position.y, 
                                                    1);
        HOTween.To(powerupTxt.transform, 0.3f, "localScale", new Vector3(2, 2, 1), false, EaseType.EaseInBounce, 0);
        HOTween.To(powerupMaster.transform, 0.3f, "localScale", new Vector3(0.28f, 0.28f, 1), false, EaseType.EaseInBounce, 0);
        yield return new WaitForSeconds(0.5f);
        // The two assignments set x to 0 and then y to 10, each keeping the other components.
        powerupTxt.transform.position = new Vector3(0, 
                                                    powerupTxt.transform.position.y, 
                                                    powerupTxt.transform.position.z);
        powerupTxt.transform.position = new Vector3(powerupTxt.transform.position.x, 
                                                    10, 
                                                    powerupTxt.transform.position.z);
        HOTween.Kill(powerupTxt);
    }
    /// <summary>
    /// Sacrifice effect. The card scales to full size. At 0.6 s particles and sound start and the
    /// highlight fades in over 1 s. At 1.6 s the card is hidden and the highlight stretches to 1.2
    /// by 0.8. At 2.6 s the particles stop, the highlight fades out and the item's y scale is set
    /// to 1. At 3.6 s the text pops to 1.2 by 1.1 and comes back at 3.9 s, and at 4.9 s it starts a
    /// looping bounce.
    /// </summary>
    public virtual IEnumerator AnimaSacrifice()
    {
        var sacrificeParticle = GameObject.Find("anima-sacrifice/sacrifice-particle");
        var sacrificeTxt = GameObject.Find("anima-sacrifice/txt");
        var sampleCard = GameObject.Find("anima-sacrifice/sample-card");
        var sampleItem = GameObject.Find("anima-sacrifice/sample-item");
        var cardHighlight = GameObject.Find("anima-sacrifice/card-highlight");
        HOTween.To(sampleCard.transform, 0.2f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(0.6f);
        sacrificeParticle.particleSystem.Play();
        audio.PlayOneShot(seSacrifice);
        HOTween.To(cardHighlight.renderer, 1, "color", new Color(1, 1, 1, 1), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1);
        sampleCard.SetActive(false);
        HOTween.To(cardHighlight.transform, 0.5f, "localScale", new Vector3(1.2f, 0.8f, 1), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1);
        sacrificeParticle.particleSystem.Stop();
        HOTween.To(cardHighlight.renderer, 0.5f, "color", new Color(1, 1, 1, 0), false, EaseType.EaseOutSine, 0);
        // Only y changes. If the item rests flattened in the scene, this makes it appear at once
        // rather than through a tween.
        sampleItem.transform.localScale = new Vector3(sampleItem.transform.localScale.x, 
                                                      1, 
                                                      sampleItem.transform.localScale.z);
        yield return new WaitForSeconds(1);
        HOTween.To(sacrificeTxt.transform, 0.2f, "localScale", new Vector3(1.2f, 1.1f, 1), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(0.3f);
        HOTween.To(sacrificeTxt.transform, 0.2f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1);
        // The same bounce as AnimaWin: up 0.07, down 0.07, up 0.05, down 0.05, then a 1 s rest,
        // with no net movement per 1.8 s pass.
        var animaFrogJump = new Sequence(new SequenceParms().Loops(-1));
        animaFrogJump.Append(HOTween.To(sacrificeTxt.transform, 0.2f, "position", new Vector3(0, 0.07f, 0), true, EaseType.Linear, 0));
        animaFrogJump.Append(HOTween.To(sacrificeTxt.transform, 0.2f, "position", new Vector3(0, -0.07f, 0), true, EaseType.Linear, 0));
        animaFrogJump.Append(HOTween.To(sacrificeTxt.transform, 0.2f, "position", new Vector3(0, 0.05f, 0), true, EaseType.Linear, 0));
        animaFrogJump.Append(HOTween.To(sacrificeTxt.transform, 0.2f, "position", new Vector3(0, -0.05f, 0), true, EaseType.Linear, 0));
        animaFrogJump.AppendInterval(1);
        animaFrogJump.Play();
    }
    /// <summary>
    /// Level-up effect. The title slides 10 world units left in 0.2 s. At 0.3 s the sound plays,
    /// the level text grows to full size over 0.5 s, the reward grows after a further delay, and
    /// the light behind the level text starts a full turn every 10 s.
    /// </summary>
    public virtual IEnumerator AnimaLevelup()
    {
        var levelupTitle = GameObject.Find("anima-levelup/ef-levelup1");
        var levelupLight1 = GameObject.Find("anima-levelup/level-txt/ef-light1");
        var levelupReward = GameObject.Find("anima-levelup/levelup-reward");
        var levelTxt = GameObject.Find("anima-levelup/level-txt");
        var levelWrapper = GameObject.Find("anima-levelup");
        HOTween.To(levelupTitle.transform, 0.2f, "position", new Vector3(-10, 0, 0), true, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(0.3f);
        audio.PlayOneShot(seLevelup);
        // The last argument delays this tween by 1 s, so the reward grows at 1.3 s from the call,
        // after the level text has finished at 0.8 s.
        HOTween.To(levelupReward.transform, 0.2f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseOutSine, 1);
        HOTween.To(levelTxt.transform, 0.5f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseOutSine, 0);
        var animaLight = new Sequence(new SequenceParms().Loops(-1));
        animaLight.Insert(0, HOTween.To(levelupLight1.transform, 10, "rotation", new Vector3(0, 0, 360), true, EaseType.Linear, 0));
        animaLight.Play();
    }
    /// <summary>
    /// Defeat effect. The sound plays and the title grows to full size over 0.6 s. At 1 s the title
    /// rises 1.5 units, and at 2.5 s the sample button grows in.
    /// </summary>
    public virtual IEnumerator AnimaLost()
    {
        var lostTitle = GameObject.Find("anima-lost/battle-defeated");
        var sampleButton = GameObject.Find("anima-lost/sample-lost-button");
        audio.PlayOneShot(seLost);
        HOTween.To(lostTitle.transform, 0.6f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1);
        HOTween.To(lostTitle.transform, 0.5f, "position", new Vector3(0, 1.5f, 0), true, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1.5f);
        HOTween.To(sampleButton.transform, 0.3f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseOutSine, 0);
    }
    /// <summary>
    /// Class-change effect lasting about 9.5 s. Halo particles and sound start at 0, and the halo
    /// light grows to 2 from 0.5 s. Star particles and the aura come at 1.5 s. At 2 s the halo
    /// particles stop and the title rises 2 units. The halo light grows to 5 at 3.5 s. The spin and
    /// text blinking run from 5 s to 7 s, the final text state and halo shrink follow at 9 s, and
    /// the halo is hidden at 9.5 s.
    /// </summary>
    public virtual IEnumerator AnimaSecondaryClass()
    {
        var secondTitle = GameObject.Find("anima-secondary-class/ef-class-change");
        var classTxt1 = GameObject.Find("anima-secondary-class/class-txt1");
        var classTxt2 = GameObject.Find("anima-secondary-class/class-txt2");
        var classTxt3 = GameObject.Find("anima-secondary-class/class-txt3");
        var particleHalo = GameObject.Find("anima-secondary-class/particle-halo");
        var haloLight = GameObject.Find("anima-secondary-class/halo-light");
        var particleStarClassChange = GameObject.Find("anima-secondary-class/particle-star-classchange");
        var secondAura = GameObject.Find("anima-secondary-class/second-aura");
        // Both sequences are filled here but not played until 5 s in. The three text fades all
        // start at sequence time 0, and the first also carries a 1 s tween delay. With restarting
        // loops, each text jumps back to its starting colour at every pass, which makes it blink.
        var classTxtSequence = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        var animaSequence = new Sequence(new SequenceParms().Loops(-1));
        classTxtSequence.Insert(0, HOTween.To(classTxt1.renderer, 0.3f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 1));
        classTxtSequence.Insert(0, HOTween.To(classTxt2.renderer, 0.3f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0));
        classTxtSequence.Insert(0, HOTween.To(classTxt3.renderer, 0.3f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0));
        animaSequence.Insert(0, HOTween.To(haloLight.transform, 10, "rotation", new Vector3(0, 0, 360), true, EaseType.Linear, 0));
        audio.PlayOneShot(seSecondaryClass);
        particleHalo.particleSystem.Play();
        yield return new WaitForSeconds(0.5f);
        HOTween.To(haloLight.transform, 1, "localScale", new Vector3(2, 2, 1), false, EaseType.EaseInBounce, 0);
        yield return new WaitForSeconds(1);
        particleStarClassChange.particleSystem.Play();
        HOTween.To(secondAura.transform, 0.5f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseInBounce, 0);
        yield return new WaitForSeconds(0.5f);
        particleHalo.particleSystem.Stop();
        HOTween.To(secondTitle.transform, 0.4f, "position", new Vector3(0, 2, 0), true, EaseType.EaseInBounce, 0);
        yield return new WaitForSeconds(1.5f);
        HOTween.To(haloLight.transform, 0.5f, "localScale", new Vector3(5, 5, 1), false, EaseType.EaseInBounce, 0);
        yield return new WaitForSeconds(1.5f);
        animaSequence.Play();
        classTxtSequence.Play();
        yield return new WaitForSeconds(2);
        // Pausing leaves each text at whatever alpha it had reached. The next three tweens then
        // set the final state: the first two texts hidden and the third fully opaque.
        animaSequence.Pause();
        classTxtSequence.Pause();
        HOTween.To(classTxt1.renderer, 0.3f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0);
        HOTween.To(classTxt2.renderer, 0.3f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0);
        HOTween.To(classTxt3.renderer, 0.3f, "color", new Color(1, 1, 1, 1), false, EaseType.Linear, 0);
        yield return new WaitForSeconds(2);
        // Shrinking to 0 before SetActive(false) hides the halo smoothly. The following Pause is a
        // repeat, since the sequence was already paused above.
        HOTween.To(haloLight.transform, 0.3f, "localScale", new Vector3(0, 0, 1), false, EaseType.EaseInBounce, 0);
        yield return new WaitForSeconds(0.5f);
        haloLight.SetActive(false);
        animaSequence.Pause();
    }
    /// <summary>
    /// Battle status showcase. It moves the status scene to local y 0, then starts twelve endless
    /// loops at once, one per status icon or tinted hero. At 1.5 s a hero grows and fades with the
    /// death sound, and at 2.5 s the drop appears with the treasure sound. At 3.7 s the drop flies
    /// to local (-4.2, 2.9) and fades after a 1 s delay.
    /// </summary>
    public virtual IEnumerator AnimaStatus()
    {
        var StatusScene = GameObject.Find("anima-status");
        StatusScene.transform.localPosition = new Vector3(StatusScene.transform.localPosition.x, 
                                                          0, 
                                                          StatusScene.transform.localPosition.z);
        var StatusShoot = GameObject.Find("anima-status/status/ef-st-shoot");
        var StatusPatalysis = GameObject.Find("anima-status/status/ef-st-patalysis");
        var StatusAtkUp = GameObject.Find("anima-status/status/ef-st-atk-up");
        var StatusAtkDown = GameObject.Find("anima-status/status/ef-st-atk-down");
        var StatusDefUp = GameObject.Find("anima-status/status/ef-st-def-up");
        var StatusDefDown = GameObject.Find("anima-status/status/ef-st-def-down");
        var StatusSilence = GameObject.Find("anima-status/status/ef-st-silence");
        var StatusBloodthirsty = GameObject.Find("anima-status/status/ef-st-bloodthirsty");
        var StatusAura = GameObject.Find("anima-status/status/ef-st-aura");
        var StatusInjure = GameObject.Find("anima-status/status/ef-st-injure");
        var StatusBloodTarget = GameObject.Find("anima-status/heros2/hero-502-1");
        var StatusPoisonTarget = GameObject.Find("anima-status/heros1/hero-402-2");
        var dieAnimaTarget = GameObject.Find("anima-status/heros2/hero-503-2");
        var battleDrop = GameObject.Find("anima-status/battle-drop");
        // These colour tweens set the whole colour, not only alpha. Red fades out in 0.5 s, holds
        // 0.5 s, returns to opaque red in 0.5 s and holds 0.5 s, for a 2 s pass.
        var animaShoot = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaShoot.Append(HOTween.To(StatusShoot.renderer, 0.5f, "color", new Color(1, 0, 0, 0), false, EaseType.Linear, 0));
        animaShoot.AppendInterval(0.5f);
        animaShoot.Append(HOTween.To(StatusShoot.renderer, 0.5f, "color", new Color(1, 0, 0, 1), false, EaseType.Linear, 0));
        animaShoot.AppendInterval(0.5f);
        animaShoot.Play();
        // A shake of 0.05 left, right, right, then left, 0.07 s each with zero net movement,
        // followed by a 1 s rest, about 1.28 s per pass.
        var animaPatalysis = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaPatalysis.Append(HOTween.To(StatusPatalysis.transform, 0.07f, "localPosition", new Vector3(-0.05f, 0, 0), true, EaseType.Linear, 0));
        animaPatalysis.Append(HOTween.To(StatusPatalysis.transform, 0.07f, "localPosition", new Vector3(0.05f, 0, 0), true, EaseType.Linear, 0));
        animaPatalysis.Append(HOTween.To(StatusPatalysis.transform, 0.07f, "localPosition", new Vector3(0.05f, 0, 0), true, EaseType.Linear, 0));
        animaPatalysis.Append(HOTween.To(StatusPatalysis.transform, 0.07f, "localPosition", new Vector3(-0.05f, 0, 0), true, EaseType.Linear, 0));
        animaPatalysis.AppendInterval(1);
        animaPatalysis.Play();
        // The icon rises 0.3 in 0.2 s, waits 0.5 s, fades out in 0.5 s and waits 0.5 s, 1.7 s per
        // pass. Restart replays from the sequence start, so the icon drops back and reappears each
        // pass instead of drifting upward. The attack-down and defence icons use the same pattern,
        // with the down icons moving by -0.3.
        var animaAtkUp = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaAtkUp.Append(HOTween.To(StatusAtkUp.transform, 0.2f, "localPosition", new Vector3(0, 0.3f, 0), true, EaseType.Linear, 0));
        animaAtkUp.AppendInterval(0.5f);
        animaAtkUp.Append(HOTween.To(StatusAtkUp.renderer, 0.5f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0));
        animaAtkUp.AppendInterval(0.5f);
        animaAtkUp.Play();
        var animaAtkDown = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaAtkDown.Append(HOTween.To(StatusAtkDown.transform, 0.2f, "localPosition", new Vector3(0, -0.3f, 0), true, EaseType.Linear, 0));
        animaAtkDown.AppendInterval(0.5f);
        animaAtkDown.Append(HOTween.To(StatusAtkDown.renderer, 0.5f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0));
        animaAtkDown.AppendInterval(0.5f);
        animaAtkDown.Play();
        var animaDefUp = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaDefUp.Append(HOTween.To(StatusDefUp.transform, 0.2f, "localPosition", new Vector3(0, 0.3f, 0), true, EaseType.Linear, 0));
        animaDefUp.AppendInterval(0.5f);
        animaDefUp.Append(HOTween.To(StatusDefUp.renderer, 0.5f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0));
        animaDefUp.AppendInterval(0.5f);
        animaDefUp.Play();
        var animaDefDown = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaDefDown.Append(HOTween.To(StatusDefDown.transform, 0.2f, "localPosition", new Vector3(0, -0.3f, 0), true, EaseType.Linear, 0));
        animaDefDown.AppendInterval(0.5f);
        animaDefDown.Append(HOTween.To(StatusDefDown.renderer, 0.5f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0));
        animaDefDown.AppendInterval(0.5f);
        animaDefDown.Play();
        // Tints the hero toward (1, 0.5, 0.5) in 0.5 s, holds 0.3 s, returns to white and holds
        // 0.6 s, 1.9 s per pass. The poison target below does the same with the tint (0.2, 1,
        // 0.2).
        var animaBloodTarget = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaBloodTarget.Append(HOTween.To(StatusBloodTarget.renderer, 0.5f, "color", new Color(1, 0.5f, 0.5f, 1), false, EaseType.Linear, 0));
        animaBloodTarget.AppendInterval(0.3f);
        animaBloodTarget.Append(HOTween.To(StatusBloodTarget.renderer, 0.5f, "color", new Color(1, 1, 1, 1), false, EaseType.Linear, 0));
        animaBloodTarget.AppendInterval(0.6f);
        animaBloodTarget.Play();
        var animaPoisonTarget = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaPoisonTarget.Append(HOTween.To(StatusPoisonTarget.renderer, 0.5f, "color", new Color(0.2f, 1, 0.2f, 1), false, EaseType.Linear, 0));
        animaPoisonTarget.AppendInterval(0.3f);
        animaPoisonTarget.Append(HOTween.To(StatusPoisonTarget.renderer, 0.5f, "color", new Color(1, 1, 1, 1), false, EaseType.Linear, 0));
        animaPoisonTarget.AppendInterval(0.6f);
        animaPoisonTarget.Play();
        var animaSilence = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaSilence.Append(HOTween.To(StatusSilence.renderer, 0.35f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0));
        animaSilence.AppendInterval(0.35f);
        animaSilence.Append(HOTween.To(StatusSilence.renderer, 0.35f, "color", new Color(1, 1, 1, 1), false, EaseType.Linear, 0));
        animaSilence.AppendInterval(0.35f);
        animaSilence.Play();
        var animaBloodthirsty = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        // Scrolls the material 3 texture widths in 3 s, one width per second, restarting
        // endlessly.
        animaBloodthirsty.Append(HOTween.To(StatusBloodthirsty.renderer.sharedMaterial, 3, "mainTextureOffset", new Vector2(3, 0), true, EaseType.Linear, 0));
        animaBloodthirsty.Play();
        // These colour tweens are relative: -0.7 then +0.7 on alpha only, 0.6 s each. The aura
        // dims and recovers over 1.2 s with no net change.
        var animaAura = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaAura.Append(HOTween.To(StatusAura.renderer, 0.6f, "color", new Color(0, 0, 0, -0.7f), true, EaseType.Linear, 0));
        animaAura.Append(HOTween.To(StatusAura.renderer, 0.6f, "color", new Color(0, 0, 0, 0.7f), true, EaseType.Linear, 0));
        animaAura.Play();
        var animaInjure = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        animaInjure.Append(HOTween.To(StatusInjure.renderer, 0.6f, "color", new Color(0, 0, 0, -1), true, EaseType.Linear, 0));
        animaInjure.Append(HOTween.To(StatusInjure.renderer, 0.6f, "color", new Color(0, 0, 0, 1), true, EaseType.Linear, 0));
        // The 2 s rotation is inserted at time 0 alongside the 1.2 s of fading, so each pass lasts
        // 2 s. In the first 1.2 s the icon's alpha dips and recovers, then it holds for 0.8 s
        // while the icon finishes its 180-degree turn.
        animaInjure.Insert(0, HOTween.To(StatusInjure.transform, 2, "localRotation", new Vector3(0, 0, -180), true, EaseType.Linear, 0));
        animaInjure.Play();
        yield return new WaitForSeconds(1.5f);
        // Both tweens are relative: the hero grows by 0.5 on x and y over 0.5 s and loses 1 of
        // alpha over 1 s.
        HOTween.To(dieAnimaTarget.transform, 0.5f, "localScale", new Vector3(0.5f, 0.5f, 0), true, EaseType.EaseOutSine, 0);
        HOTween.To(dieAnimaTarget.renderer, 1, "color", new Color(0, 0, 0, -1), true, EaseType.EaseOutSine, 0);
        audio.PlayOneShot(seDie);
        yield return new WaitForSeconds(1);
        audio.PlayOneShot(seGetTreasure);
        battleDrop.transform.localScale = new Vector3(battleDrop.transform.localScale.x, 
                                                      1, 
                                                      battleDrop.transform.localScale.z);
        // From with a relative value starts the drop 0.5 units above its local position and lands
        // it there in 0.1 s. This happens after its y scale has been set to 1.
        HOTween.From(battleDrop.transform, 0.1f, "localPosition", new Vector3(0, 0.5f, 0), true, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1.2f);
        // isRelative is false, so the drop flies to the fixed local point (-4.2, 2.9, 0) in 0.35
        // s. The fade that follows waits 1 s, so it starts after the flight.
        HOTween.To(battleDrop.transform, 0.35f, "localPosition", new Vector3(-4.2f, 2.9f, 0), false, EaseType.EaseOutSine, 0);
        HOTween.To(battleDrop.renderer, 0.5f, "color", new Color(0, 0, 0, -1), true, EaseType.EaseOutSine, 1);
    }
    /// <summary>
    /// Builds an endless bob for one hero, 0.02 up then 0.02 down over 1.4 s. It publishes the
    /// sequence in heroWarpAnimaTmp and plays it only after delayTime.
    /// </summary>
    public virtual IEnumerator heroWarpAnima(GameObject obj, float delayTime)
    {
        var warpAnima = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        warpAnima.Append(HOTween.To(obj.transform, 0.7f, "localPosition", new Vector3(0, 0.02f, 0), true, EaseType.Linear, 0));
        warpAnima.Append(HOTween.To(obj.transform, 0.7f, "localPosition", new Vector3(0, -0.02f, 0), true, EaseType.Linear, 0));
        // Set before the first yield so the caller can read it right after starting this
        // coroutine. The next call overwrites it, so the caller must read it before starting
        // another.
        heroWarpAnimaTmp = warpAnima;
        // AnimaBattleBegin passes Random.value, between 0 and 1, so heroes start bobbing at
        // different moments rather than moving in step.
        yield return new WaitForSeconds(delayTime);
        warpAnima.Play();
    }
    /// <summary>
    /// Battle opening. The fog fades in 1 s, and the round banner opens at 1 s and closes at 2.3 s
    /// as both hero rows slide in. Then the elite hero pulses, all heroes start bobbing, the UI
    /// fades in, and the tips and start button pulse for 3 s. Finally the skill icon rises and the
    /// fourth hero performs a hop. With n the larger row size, the hop starts at 7.6 + 0.35n s, and
    /// that hero resumes bobbing 2 s later.
    /// </summary>
    public virtual IEnumerator AnimaBattleBegin()
    {
        var battleFog = GameObject.Find("anima-battle-begin/battle-fog");
        var roundWrapper = GameObject.Find("anima-battle-begin/round-wrapper");
        var hero1 = GameObject.Find("anima-battle-begin/heros1");
        var hero2 = GameObject.Find("anima-battle-begin/heros2");
        var battleUI = GameObject.Find("anima-battle-begin/sample-battle-ui");
        var heroElite = GameObject.Find("anima-battle-begin/heros2/hero-elite-104-3");
        var tips = GameObject.Find("anima-battle-begin/tips");
        var tipsTxt = GameObject.Find("anima-battle-begin/tips/txt");
        var btnStart = GameObject.Find("anima-battle-begin/btn-start");
        var heroHighlight = GameObject.Find("anima-battle-begin/highlight");
        var testHero2 = GameObject.Find("anima-battle-begin/test-hero2");
        var warpAnima = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        // Tweens a member named change on the JingleObject component, found by type name. HOTween
        // reaches the member by reflection, so it must exist there as a Vector2 field or property.
        // The four relative steps sum to zero on both axes, so each 2 s pass returns to the
        // starting value.
        warpAnima.Append(
            HOTween.To(testHero2.GetComponent("JingleObject"), 0.5f, "change", 
                new Vector2(-0.03f, -0.03f), true, EaseType.Linear, 0));
        warpAnima.Append(
            HOTween.To(testHero2.GetComponent("JingleObject"), 0.5f, "change", 
                new Vector2(0.03f, 0.03f), true, EaseType.Linear, 0));
        warpAnima.Append(
            HOTween.To(testHero2.GetComponent("JingleObject"), 0.5f, "change", new Vector2(0.03f, -0.03f), 
                true, EaseType.Linear, 0));
        warpAnima.Append(
            HOTween.To(testHero2.GetComponent("JingleObject"), 0.5f, "change", 
                new Vector2(-0.03f, 0.03f), true, EaseType.Linear, 0));
        warpAnima.Play();
        // The target colour (0, 0, 0, 0) is absolute, so the fog fades to fully transparent over 1
        // s.
        HOTween.To(battleFog.renderer, 1, "color", new Color(0, 0, 0, 0), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1);
        // A relative y scale of +1 now and -1 1.3 s later opens and closes the wrapper with no net
        // change.
        HOTween.To(roundWrapper.transform, 0.3f, "localScale", new Vector3(0, 1, 0), true, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1.3f);
        HOTween.To(roundWrapper.transform, 0.3f, "localScale", new Vector3(0, -1, 0), true, EaseType.EaseOutSine, 0);
        for (var i = 0; i < hero1.transform.childCount; i++)
        {
            // Each hero's y scale is set to 1 before it slides. From with a relative (-7.25, 0, 0)
            // then starts the hero 7.25 units to the left and brings it to its placed position,
            // with heroes staggered 0.2 s by index.
            hero1.transform.GetChild(i).localScale = new Vector3(hero1.transform.GetChild(i).localScale.x, 
                                                                 1, 
                                                                 hero1.transform.GetChild(i).localScale.z);
            HOTween.From(hero1.transform.GetChild(i), 0.35f, "localPosition", new Vector3(-7.25f, 0, 0), 
                            true, EaseType.EaseOutSine, 0.2f * i);
        }
        for (var j = 0; j < hero2.transform.childCount; j++)
        {
            hero2.transform.GetChild(j).localScale = new Vector3(hero2.transform.GetChild(j).localScale.x, 
                                                                 1,
                                                                 hero2.transform.GetChild(j).localScale.z);
            HOTween.From(hero2.transform.GetChild(j), 0.35f, "localPosition", 
                            new Vector3(-7.25f, 0, 0), true, EaseType.EaseOutSine, 0.2f * j);
        }
        // Waits 0.35 s per hero in the larger row, which always outlasts the last entrance. With n
        // heroes, the last one finishes at 0.2(n - 1) + 0.35 = 0.2n + 0.15 s, which is no later
        // than 0.35n for any n of at least 1. Example: rows of 3 and 5 wait 1.75 s, and the fifth
        // hero lands at 1.15 s.
        var timeMultiple = (hero1.transform.childCount <= hero2.transform.childCount ? (hero2.transform.childCount) : (hero1.transform.childCount));
        yield return new WaitForSeconds(timeMultiple * 0.35f);
        GameObject.Find("anima-battle-begin/hp-bars").transform.localScale 
            = new Vector3(GameObject.Find("anima-battle-begin/hp-bars").transform.localScale.x, 
                          1, 
                          GameObject.Find("anima-battle-begin/hp-bars").transform.localScale.z);
        GameObject.Find("anima-battle-begin/hero-shadow").transform.localScale 
            = new Vector3(GameObject.Find("anima-battle-begin/hero-shadow").transform.localScale.x, 
                          1, 
                          GameObject.Find("anima-battle-begin/hero-shadow").transform.localScale.z);
        // Loops(2) makes the elite hero grow by 0.2 and shrink back twice, 0.8 s in total, inside
        // the following 1 s wait.
        var heroEliteAnima = new Sequence(new SequenceParms().Loops(2));
        heroEliteAnima.Append(HOTween.To(heroElite.transform, 0.2f, "localScale", new Vector3(0.2f, 0.2f, 0), true, EaseType.Linear, 0));
        heroEliteAnima.Append(HOTween.To(heroElite.transform, 0.2f, "localScale", new Vector3(-0.2f, -0.2f, 0), true, EaseType.Linear, 0));
        heroEliteAnima.Play();
        yield return new WaitForSeconds(1);
        // tweenArray and heroArray are filled in the same order, first-row heroes then second-row
        // heroes, so a given index names both a hero and its bob sequence.
        var tweenArray = new List<object>();
        var heroArray = new List<GameObject>();
        // Each heroWarpAnima call writes heroWarpAnimaTmp before control returns here, so the Add
        // on the next line stores that hero's own sequence.
        foreach (Transform heroSingle in hero1.transform)
        {
            StartCoroutine_Auto(heroWarpAnima(heroSingle.gameObject, UnityEngine.Random.value));
            tweenArray.Add(heroWarpAnimaTmp);
            heroArray.Add(heroSingle.gameObject);
        }
        foreach (Transform heroSingle in hero2.transform)
        {
            StartCoroutine_Auto(heroWarpAnima(heroSingle.gameObject, UnityEngine.Random.value));
            tweenArray.Add(heroWarpAnimaTmp);
            heroArray.Add(heroSingle.gameObject);
        }
        HOTween.To(battleUI.renderer, 0.3f, "color", new Color(1, 1, 1, 1), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(0.8f);
        tips.transform.localPosition = new Vector3(tips.transform.localPosition.x, 
                                                   2.8f, 
                                                   tips.transform.localPosition.z);
        btnStart.transform.localPosition = new Vector3(btnStart.transform.localPosition.x, 
                                                       -2.8f, 
                                                       btnStart.transform.localPosition.z);
        heroHighlight.transform.localPosition = new Vector3(heroHighlight.transform.localPosition.x, 
                                                        0, 
                                                        heroHighlight.transform.localPosition.z);
        // Yoyo loops play forward then backward. The tips and their text therefore fade out and
        // back in continuously, each half taking 1 s after a 0.5 s tween delay.
        var tipsAnima = new Sequence(new SequenceParms().Loops(-1, LoopType.Yoyo));
        tipsAnima.Insert(0, HOTween.To(tips.renderer, 1, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0.5f));
        tipsAnima.Insert(0, HOTween.To(tipsTxt.GetComponent<TextMesh>(), 1, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0.5f));
        tipsAnima.Play();
        var heroHighlightAnima = new Sequence(new SequenceParms().Loops(-1, LoopType.Yoyo));
        heroHighlightAnima.Append(HOTween.To(heroHighlight.renderer, 1, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0.5f));
        heroHighlightAnima.Play();
        // Two quick 0.04 pulses then a 0.5 s rest, 1.3 s per pass, with no net scale change.
        var btnStartAnima = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
        btnStartAnima.Append(HOTween.To(btnStart.transform, 0.2f, "localScale", new Vector3(0.04f, 0.04f, 0), true, EaseType.Linear, 0));
        btnStartAnima.Append(HOTween.To(btnStart.transform, 0.2f, "localScale", new Vector3(-0.04f, -0.04f, 0), true, EaseType.Linear, 0));
        btnStartAnima.Append(HOTween.To(btnStart.transform, 0.2f, "localScale", new Vector3(0.04f, 0.04f, 0), true, EaseType.Linear, 0));
        btnStartAnima.Append(HOTween.To(btnStart.transform, 0.2f, "localScale", new Vector3(-0.04f, -0.04f, 0), true, EaseType.Linear, 0));
        btnStartAnima.AppendInterval(0.5f);
        btnStartAnima.Play();
        // After 3 s the tips move up 2 and the start button down 2, both relative. The highlight
        // is hidden, and the skill icon rises 0.6 while its icon and text fade out after 0.8 s.
        yield return new WaitForSeconds(3);
        HOTween.To(tips.transform, 0.3f, "localPosition", new Vector3(0, 2, 0), true, EaseType.Linear, 0);
        HOTween.To(btnStart.transform, 0.3f, "localPosition", new Vector3(0, -2, 0), true, EaseType.Linear, 0);
        heroHighlight.SetActive(false);
        var skillIco = GameObject.Find("anima-battle-begin/skill-ico");
        skillIco.transform.localScale = new Vector3(skillIco.transform.localScale.x, 
                                                    1, 
                                                    skillIco.transform.localScale.z);
        HOTween.To(skillIco.transform, 0.3f, "localPosition", new Vector3(0, 0.6f, 0), true, EaseType.Linear, 0);
        HOTween.To(GameObject.Find("anima-battle-begin/skill-ico/ico").renderer, 0.3f, "color", new Color(0, 0, 0, -1), true, EaseType.Linear, 0.8f);
        HOTween.To(GameObject.Find("anima-battle-begin/skill-ico/txt").GetComponent<TextMesh>(), 0.3f, "color", new Color(0, 0, 0, -1), true, EaseType.Linear, 0.8f);
        yield return new WaitForSeconds(0.5f);
        // Index 3 is the fourth hero overall; with three in the first row, it is the first of the
        // second row. This needs at least four heroes across both rows, since with fewer the index
        // throws inside the coroutine, beyond OnGUI's try block. Its bob is killed so the hop
        // below owns the position. Every bob was started at least 4.3 s earlier with a delay under
        // 1 s, so each has already been played.
        var heroSkillTarget = heroArray[3];
        HOTween.Kill(tweenArray[3]);
        // The hop goes +0.25 x and +0.2 y, then +0.25 x and -0.2 y, taking 0.3 s. The dash
        // inserted at 2 s moves -0.5 x, so the hero ends where it started. Loops(1) plays the
        // sequence once.
        var heroSkillQueue = new Sequence(new SequenceParms().Loops(1));
        heroSkillQueue.Append(HOTween.To(heroSkillTarget.transform, 0.15f, "localPosition", new Vector3(0.25f, 0.2f, 0), true, EaseType.Linear, 0));
        heroSkillQueue.Append(HOTween.To(heroSkillTarget.transform, 0.15f, "localPosition", new Vector3(0.25f, -0.2f, 0), true, EaseType.Linear, 0));
        heroSkillQueue.Insert(2, HOTween.To(heroSkillTarget.transform, 0.1f, "localPosition",
                                new Vector3(-0.5f, 0, 0), true, EaseType.EaseInSine, 0));
        heroSkillQueue.Play();
        Debug.Log("###  casting skill ###");
        yield return new WaitForSeconds(2);
        // After the 2 s skill sequence, the hero gets a fresh bob, and its slot in tweenArray is
        // replaced so the array keeps pointing at the live sequence.
        StartCoroutine_Auto(heroWarpAnima(heroSkillTarget, UnityEngine.Random.value));
        tweenArray[3] = heroWarpAnimaTmp;
    }
    /// <summary>
    /// Prayer scene. The grid spins once per 20 s and the star grows to 1.3. Then, every 5 s, both
    /// kneeling figures cross-fade to the other animation clip and the star settles back to scale 1
    /// and full alpha. The loop never ends on its own; it stops when the coroutine is stopped or
    /// the object is destroyed, as by Reset.
    /// </summary>
    public virtual IEnumerator AnimaPray()
    {
        var kneel1 = GameObject.Find("anima-pray/kneel1");
        var kneel2 = GameObject.Find("anima-pray/kneel2");
        var angel = GameObject.Find("anima-pray/angel");
        var grid = GameObject.Find("anima-pray/grid");
        var star = GameObject.Find("anima-pray/star");
        var stateIndex = 0;
        var gridAnimaSequence = new Sequence(new SequenceParms().Loops(-1));
        var animationNames = new[] { "pray", "kneel2" };
        System.Action animationSwitchFunc = 
            () =>
            {
                // stateIndex alternates 1, 0, 1 and so on. Since it starts at 0, the first switch
                // after 5 s selects kneel2 and the second selects pray. Both figures get the same
                // clip with a 0.2 s cross-fade, so they stay in step.
                stateIndex = (stateIndex + 1) % 2;
                kneel1.animation.CrossFade(animationNames[stateIndex], 0.2f);
                kneel2.animation.CrossFade(animationNames[stateIndex], 0.2f);
                HOTween.To(star.transform, 0.5f, "localScale", new Vector3(1, 1, 1), false, EaseType.EaseInBounce, 0);
                HOTween.To(star.renderer, 0.5f, "color", new Color(1, 1, 1, 1), false, EaseType.EaseInBounce, 1);
            }
        ;
        // 60 / 3 is integer arithmetic giving 20, so the grid makes one full relative turn every
        // 20 s.
        gridAnimaSequence.Insert(0, HOTween.To(grid.transform, 60 / 3, "rotation", new Vector3(0, 0, 360), true, EaseType.Linear, 0));
        HOTween.To(star.transform, 0.5f, "localScale", new Vector3(1.3f, 1.3f, 1), false, EaseType.EaseInBounce, 0);
        yield return new WaitForSeconds(0.1f);
        gridAnimaSequence.PlayForward();
        while (true)
        {
            yield return new WaitForSeconds(5);
            animationSwitchFunc();
        }
    }
    /// <summary>
    /// Moves the summon list to local y 0 and plays the book sound, then spins the loot-box light
    /// one full turn every 10 s forever.
    /// </summary>
    public virtual void AnimaSummon1()
    {
        GameObject.Find("anima-summon1").transform.localPosition = new Vector3(GameObject.Find("anima-summon1").transform.localPosition.x, 
                                                                               0, 
                                                                               GameObject.Find("anima-summon1").transform.localPosition.z);
        audio.PlayOneShot(seBook);
        var lootBoxLight = GameObject.Find("anima-summon1/sample-list-bg3/loot-box-light");
        var lootRotateAnima = new Sequence(new SequenceParms().Loops(-1));
        lootRotateAnima.Insert(0, HOTween.To(lootBoxLight.transform, 10, "rotation", new Vector3(0, 0, 360), true, EaseType.Linear, 0));
        lootRotateAnima.Play();
    }
    /// <summary>
    /// Runs one of four pop-up transitions chosen by exact string match, each lasting 0.1 × speed
    /// seconds, which is 0.2 s for the speed of 2 every caller passes. scaleIn grows the window to
    /// (1, 1, 0), and scaleOut shrinks it to 0 and then parks it at world x 20. moveIn and moveOut
    /// shift local y by -8 and +8. Any other string only kills the window's running tweens.
    /// </summary>
    public virtual IEnumerator PopUpWindow(GameObject obj, string scaleOrMove, int speed, bool withClose, bool withShadow)
    {
        // A click within the tween ends the window's earlier tween, so the new one starts from where
        // the caller placed the window.
        HOTween.Kill(obj.transform);
        if (scaleOrMove == "scaleIn")
        {
            HOTween.To(obj.transform, 0.1f * speed, "localScale", new Vector3(1, 1, 0), false, EaseType.EaseInSine, 0);
            yield return new WaitForSeconds(0.1f * speed);
        }
        if (scaleOrMove == "scaleOut")
        {
            HOTween.To(obj.transform, 0.1f * speed, "localScale", new Vector3(0, 0, 0), false, EaseType.EaseOutSine, 0);
            yield return new WaitForSeconds(0.1f * speed);
            // The window is parked after the shrink finishes. AnimaPopupScaleIn and the loading
            // "in" path set local x back to 0 before growing it again.
            obj.transform.position = new Vector3(20, 
                                                 obj.transform.position.y, 
                                                 obj.transform.position.z);
        }
        if (scaleOrMove == "moveIn")
        {
            // Relative moves. The callers first put the window at local y 8 for moveIn or 0 for
            // moveOut, so moveIn ends at 0 and moveOut ends at 8.
            HOTween.To(obj.transform, 0.1f * speed, "localPosition", new Vector3(0, -8, 0), true, EaseType.EaseInSine, 0);
            yield return new WaitForSeconds(0.1f * speed);
        }
        if (scaleOrMove == "moveOut")
        {
            HOTween.To(obj.transform, 0.1f * speed, "localPosition", new Vector3(0, 8, 0), true, EaseType.EaseOutSine, 0);
            yield return new WaitForSeconds(0.1f * speed);
        }
        yield break;
    }
    /// <summary>
    /// Centres the window on x and grows it. The x reset undoes the parking at x 20 left by a
    /// previous scale-out.
    /// </summary>
    public virtual void AnimaPopupScaleIn()
    {
        var animaObj = GameObject.Find("anima-scalepopup/popup-window");
        animaObj.transform.localPosition = new Vector3(0, 
                                                       animaObj.transform.localPosition.y, 
                                                       animaObj.transform.localPosition.z);
        StartCoroutine_Auto(PopUpWindow(animaObj, "scaleIn", 2, false, false));
    }
    /// <summary>
    /// x is reset to 0 before the shrink too, so a window already parked at x 20 shrinks at the
    /// centre.
    /// </summary>
    public virtual void AnimaPopupScaleOut()
    {
        var animaObj = GameObject.Find("anima-scalepopup/popup-window");
        animaObj.transform.localPosition = new Vector3(0, 
                                                       animaObj.transform.localPosition.y, 
                                                       animaObj.transform.localPosition.z);
        StartCoroutine_Auto(PopUpWindow(animaObj, "scaleOut", 2, false, false));
    }
    /// <summary>
    /// The window is placed at local y 8 and then moved down 8, so it slides in to 0 wherever an
    /// earlier run left it.
    /// </summary>
    public virtual void AnimaPopupMoveIn()
    {
        var animaObj = GameObject.Find("anima-movepopup/popup-window");
        animaObj.transform.localPosition = new Vector3(animaObj.transform.localPosition.x, 
                                                       8, 
                                                       animaObj.transform.localPosition.z);
        StartCoroutine_Auto(PopUpWindow(animaObj, "moveIn", 2, false, false));
    }
    /// <summary>
    /// The window is placed at 0 and moved up 8, ending at 8, the same start point AnimaPopupMoveIn
    /// uses.
    /// </summary>
    public virtual void AnimaPopupMoveOut()
    {
        var animaObj = GameObject.Find("anima-movepopup/popup-window");
        animaObj.transform.localPosition = new Vector3(animaObj.transform.localPosition.x, 
                                                       0, 
                                                       animaObj.transform.localPosition.z);
        StartCoroutine_Auto(PopUpWindow(animaObj, "moveOut", 2, false, false));
    }
    /// <summary>
    /// Shows or hides the first loading window. "in" starts the two loading icons spinning in
    /// opposite directions, one turn per 1.5 s each, then centres the window and scales it in.
    /// "out" scales it out and parks it. Any other string does nothing beyond the lookups.
    /// </summary>
    public virtual void AnimaLoading1(string inOrOut)
    {
        var animaObj = GameObject.Find("anima-loading1/loading");
        // Found by bare name, so GameObject.Find searches the whole scene and returns an active
        // object with that name, whichever sample it sits under.
        var loadingElem2 = GameObject.Find("loading2");
        var loadingElem3 = GameObject.Find("loading3");
        if ((inOrOut == "in"))
        {
            var loadingIconSequence = new Sequence(new SequenceParms().Loops(-1));
            loadingIconSequence.Insert(0, HOTween.To(loadingElem2.transform, 1.5f, "rotation", new Vector3(0, 0, 360), true, EaseType.Linear, 0));
            loadingIconSequence.Insert(0, HOTween.To(loadingElem3.transform, 1.5f, "rotation", new Vector3(0, 0, -360), true, EaseType.Linear, 0));
            loadingIconSequence.Play();
            animaObj.transform.localPosition = new Vector3(0, 
                                                           animaObj.transform.localPosition.y, 
                                                           animaObj.transform.localPosition.z);
            StartCoroutine_Auto(PopUpWindow(animaObj, "scaleIn", 2, false, false));
        }
        if ((inOrOut == "out"))
        {
            StartCoroutine_Auto(PopUpWindow(animaObj, "scaleOut", 2, false, false));
        }
    }
    /// <summary>
    /// Loading screen. After 0.5 s the tip text is made opaque at once and the black screen fades
    /// in over 0.6 s. At 2 s the text fades out after a 0.5 s delay, while the black screen fades
    /// out over 1.5 s. The coroutine ends at 2.5 s, and the black fade tween goes on until 3.5 s
    /// without it.
    /// </summary>
    public virtual IEnumerator AnimaLoading2()
    {
        yield return new WaitForSeconds(0.5f);
        var loadingTxt = GameObject.Find("anima-loading2/loading/tips-txt");
        var loadingBlack = GameObject.Find("anima-loading2/loading/blackscreen");
        loadingTxt.GetComponent<TextMesh>().color = new Color(1, 1, 1, 1);
        HOTween.To(loadingBlack.renderer, 0.6f, "color", new Color(0, 0, 0, 1), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(1.5f);
        HOTween.To(loadingTxt.GetComponent<TextMesh>(), 0.5f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0.5f);
        HOTween.To(loadingBlack.renderer, 1.5f, "color", new Color(0, 0, 0, 0), false, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(0.5f);
    }
    /// <summary>
    /// Shows or hides the shared skip text. "show" puts it at local y -3 and pulses its alpha by +1
    /// back and forth every second, and anything else moves it to local y 11. Hiding only moves the
    /// text, so a pulse started by an earlier show keeps running.
    /// </summary>
    public virtual void AnimaSkipTxt(string action)
    {
        var skipTxtElem = GameObject.Find("anima-skip/skip-txt");
        if ((action == "show"))
        {
            skipTxtElem.transform.localPosition = new Vector3(skipTxtElem.transform.localPosition.x, 
                                                               -3, 
                                                               skipTxtElem.transform.localPosition.z);
            var skipSequence = new Sequence(new SequenceParms().Loops(-1, LoopType.Yoyo));
            skipSequence.Append(
                HOTween.To(skipTxtElem.GetComponent<TextMesh>(), 
                1, "color", new Color(0, 0, 0, 1), true, EaseType.Linear, 0));
            skipSequence.Play();
        }
        else
        {
            skipTxtElem.transform.localPosition = new Vector3(skipTxtElem.transform.localPosition.x, 
                                                              11, 
                                                              skipTxtElem.transform.localPosition.z);
        }
    }
    /// <summary>
    /// Summon sequence for "silver" or "golden". The fade screen clears, the aura rings and plane
    /// texture spin, and the first book jumps up and away. The other books and the pages then flash
    /// one by one, the pages for five rounds, the runes light up and burst, a golden summon adds a
    /// rising light, and the screen fades back. The fixed waits add up to 4.3 s, plus at least 0.08
    /// s per book and 0.02 s per page per round.
    /// </summary>
    public virtual IEnumerator AnimaSummon2(string summonType)
    {
        var book1 = GameObject.Find("anima-summon2/book1");
        var papers = GameObject.Find("anima-summon2/paper");
        var book2 = GameObject.Find("anima-summon2/book2-5");
        var summonRune1 = GameObject.Find("anima-summon2/summon-rune-light");
        var summonRune2 = GameObject.Find("anima-summon2/summon-rune");
        var skipTxt = GameObject.Find("anima-summon2/skip-txt");
        GameObject plane = null;
        // Only "silver" and "golden" select a plane. Any other value leaves plane null, and its
        // first use a few lines below throws.
        if ((summonType == "silver"))
        {
            plane = GameObject.Find("anima-summon2/plane-silver");
        }
        else
        {
            if ((summonType == "golden"))
            {
                plane = GameObject.Find("anima-summon2/plane-golden");
            }
        }
        var magicAura = GameObject.Find("anima-summon2/magic-aura");
        var magicAura2 = GameObject.Find("anima-summon2/magic-aura2");
        var magicAura3 = GameObject.Find("anima-summon2/magic-aura3");
        var fullLight = GameObject.Find("anima-summon2/full-light");
        var fade = GameObject.Find("anima-summon2/fade");
        // realtimeSinceStartup does not follow the time scale, so the final log reports real
        // seconds.
        var timeStart = Time.realtimeSinceStartup;
        // A relative -1 on alpha clears the fade screen over 1 s. The +1 near the end restores it,
        // so a run leaves the fade where it began.
        HOTween.To(fade.renderer, 1, "color", new Color(0, 0, 0, -1), true, EaseType.EaseInSine, 0);
        plane.transform.localPosition = new Vector3(plane.transform.localPosition.x, 
                                                    0, 
                                                    plane.transform.localPosition.z);
        var magicSequence = new Sequence(new SequenceParms().Loops(-1));
        magicSequence.Append(HOTween.To(magicAura.transform, 3, "rotation", new Vector3(0, 0, 360), true, EaseType.Linear, 0));
        magicSequence.Insert(0, HOTween.To(magicAura2.transform, 3, "rotation", new Vector3(0, 0, 360), true, EaseType.Linear, 0));
        magicSequence.Insert(0, HOTween.To(magicAura3.transform, 3, "rotation", new Vector3(0, 0, 360), true, EaseType.Linear, 0));
        // The plane's material texture scrolls 15 widths upward every 3 s, in step with the three
        // aura rotations. All four tweens are inserted at time 0 in one endless sequence.
        magicSequence.Insert(0, HOTween.To(plane.renderer.sharedMaterial, 3, "mainTextureOffset", new Vector2(0, 15), true, EaseType.Linear, 0));
        magicSequence.Play();
        yield return new WaitForSeconds(0.2f);
        audio.PlayOneShot(seGacha);
        if ((summonType == "silver"))
        {
            // Silver grows only the first aura, by 1.1. Golden grows it by 2 and the other two
            // auras by 1 each.
            HOTween.To(magicAura.transform, 0.3f, "localScale", new Vector3(1.1f, 1.1f, 0), true, EaseType.EaseInSine, 0);
        }
        if ((summonType == "golden"))
        {
            HOTween.To(magicAura.transform, 0.3f, "localScale", new Vector3(2, 2, 0), true, EaseType.EaseInSine, 0);
            HOTween.To(magicAura2.transform, 0.5f, "localScale", new Vector3(1, 1, 0), true, EaseType.EaseInSine, 0);
            HOTween.To(magicAura3.transform, 0.5f, "localScale", new Vector3(1, 1, 0), true, EaseType.EaseInSine, 0);
        }
        yield return new WaitForSeconds(0.3f);
        // The book rises 9 units in 0.2 s, then moves down 1, and after 0.3 s it is moved to local
        // x 10. Its y stays 8 above where it began.
        HOTween.To(book1.transform, 0.2f, "localPosition", new Vector3(0, 9, 0), true, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(0.2f);
        HOTween.To(book1.transform, 0.2f, "localPosition", new Vector3(0, -1, 0), true, EaseType.EaseOutSine, 0);
        yield return new WaitForSeconds(0.3f);
        book1.transform.localPosition = new Vector3(10, 
                                                    book1.transform.localPosition.y, 
                                                    book1.transform.localPosition.z);
        // Each book is shown at local x 0 for 0.08 s and then moved to x 15, except the child
        // named book5-pair, which stays at 0. With four books, this stage takes at least 0.32 s.
        foreach (Transform book in book2.transform)
        {
            book.localPosition = new Vector3(0, 
                                             book.localPosition.y, 
                                             book.localPosition.z);
            yield return new WaitForSeconds(0.08f);
            if ((book.name != "book5-pair"))
            {
                book.localPosition = new Vector3(15, book.localPosition.y, book.localPosition.z);
            }
        }
        AnimaSkipTxt("show");
        var i = 0;
        // Five rounds of flipping. Each page is shown at x 0 for 0.02 s and then put back at x 15,
        // and the page sound plays once per round. Ten pages would take at least 1 s in all.
        while (i < 5)
        {
            foreach (Transform paper in papers.transform)
            {
                paper.localPosition = new Vector3(0, paper.localPosition.y, paper.localPosition.z);
                yield return new WaitForSeconds(0.02f);
                paper.localPosition = new Vector3(15, paper.localPosition.y, paper.localPosition.z);
            }
            audio.PlayOneShot(seTurnPage);
            i += 1;
        }
        // All relative: the light rune's alpha rises by 1, then drops by 1 while the plain rune
        // appears. It then rises again, and finally fades by 1 while growing by 5.5 on x and y.
        HOTween.To(summonRune1.renderer, 0.5f, "color", new Color(0, 0, 0, 1), true, EaseType.Linear, 0);
        yield return new WaitForSeconds(0.5f);
        HOTween.To(summonRune1.renderer, 0.2f, "color", new Color(0, 0, 0, -1), true, EaseType.Linear, 0);
        HOTween.To(summonRune2.renderer, 0.2f, "color", new Color(0, 0, 0, 1), true, EaseType.Linear, 0);
        yield return new WaitForSeconds(1);
        HOTween.To(summonRune1.renderer, 1, "color", new Color(0, 0, 0, 1), true, EaseType.Linear, 0);
        yield return new WaitForSeconds(1);
        HOTween.To(summonRune1.transform, 1, "localScale", new Vector3(5.5f, 5.5f, 0), true, EaseType.Linear, 0);
        HOTween.To(summonRune1.renderer, 1, "color", new Color(0, 0, 0, -1), true, EaseType.Linear, 0);
        yield return new WaitForSeconds(0.5f);
        // Only a golden summon runs the full light: its y scale grows by 10 while it rises 1.9
        // units.
        if ((summonType == "golden"))
        {
            HOTween.To(fullLight.transform, 1, "localScale", new Vector3(0, 10, 0), true, EaseType.EaseInSine, 0);
            HOTween.To(fullLight.transform, 1, "localPosition", new Vector3(0, 1.9f, 0), true, EaseType.EaseInSine, 0);
        }
        HOTween.To(fade.renderer, 1, "color", new Color(0, 0, 0, 1), true, EaseType.EaseInSine, 0);
        yield return new WaitForSeconds(0.3f);
        AnimaSkipTxt("hide");
        // Logs the real seconds elapsed since this run began.
        Debug.Log(Time.realtimeSinceStartup - timeStart);
    }
    /// <summary>
    /// Summon result screen. The wrapper slides in from local x -20 with an overshoot. At 0.4 s the
    /// title grows and brightens while the quality frame and texts start looping. At 1 s every card
    /// is laid out in a six-column grid and drops in, with its parts scaling to half size. Then the
    /// draw panel rises 8.2 units, and the treasure particles start and move to the origin.
    /// </summary>
    public virtual IEnumerator AnimaSummon3()
    {
        var mainWrapper = GameObject.Find("anima-summon3");
        var cardsWrapper = GameObject.Find("anima-summon3/cards");
        var title = GameObject.Find("anima-summon3/title");
        var txt1 = GameObject.Find("anima-summon3/txt1");
        var txt2 = GameObject.Find("anima-summon3/txt2");
        var txt3 = GameObject.Find("anima-summon3/txt3");
        var quality = GameObject.Find("anima-summon3/quality");
        var particle = GameObject.Find("anima-summon3/particle-anima");
        var draw = GameObject.Find("anima-summon3/draw");
        // Both loops use Yoyo, so each plays forward and then in reverse. All their colour and
        // scale tweens are relative, so each value given is added to the current one rather than
        // set.
        var frameSequence = new Sequence(new SequenceParms().Loops(-1, LoopType.Yoyo));
        var txt1Sequence = new Sequence(new SequenceParms().Loops(-1, LoopType.Yoyo));
        frameSequence.Append( HOTween.To( quality.renderer, 1, "color", new Color( 1 , 1 , 1 , 0.7f ) , true, EaseType.Linear, 0 ) );
        frameSequence.Insert( 0 , HOTween.To( quality.transform, 1, "localScale", new Vector3( 0.05f , 0.05f , 1 ) , true, EaseType.Linear , 0 ) );
        frameSequence.Append( HOTween.To( quality.renderer, 1, "color", new Color( 1 , 1 , 1 , 1 ) , true, EaseType.Linear, 0 ) );
        frameSequence.Insert( 0 , HOTween.To( quality.transform, 1, "localScale", new Vector3( 0 , 0 , 1 ) , true, EaseType.Linear , 0 ) );
        // Texts one to three are appended one after another, the last two with 0.1 s tween delays.
        // The three inserted tweens start at 1 s and carry their own 1 s delays.
        txt1Sequence.Append( HOTween.To( txt1.renderer , 1, "color", new Color( 1 , 1 , 1 , 1 ) , true, EaseType.Linear, 0 ) );
        txt1Sequence.Append( HOTween.To( txt2.renderer , 1, "color", new Color( 1 , 1 , 1 , 1 ) , true, EaseType.Linear, 0.1f ) );
        txt1Sequence.Append( HOTween.To( txt3.renderer , 1, "color", new Color( 1 , 1 , 1 , 1 ) , true, EaseType.Linear , 0.1f ) );
        txt1Sequence.Insert( 1 , HOTween.To( txt1.renderer , 1, "color", new Color( 1 , 1 , 1 , 0 ) , true, EaseType.Linear , 1 ) );
        txt1Sequence.Insert( 1 , HOTween.To( txt2.renderer , 1, "color", new Color( 1 , 1 , 1 , 0 ) , true, EaseType.Linear , 1 ) );
        txt1Sequence.Insert( 1 , HOTween.To( txt3.renderer , 1, "color", new Color( 1 , 1 , 1 , 0 ) , true, EaseType.Linear , 1 ) );
        // x is set to -20 and the wrapper then tweens to the local origin in absolute terms, so it
        // slides in from the same place on every run.
        mainWrapper.transform.localPosition = new Vector3( -20 , mainWrapper.transform.localPosition.y , mainWrapper.transform.localPosition.z );
        HOTween.To( mainWrapper.transform , 0.4f , "localPosition" , new Vector3( 0 , 0, 0 ) , false, EaseType.EaseOutBack , 0 );
        yield return new WaitForSeconds( 0.4f );
        HOTween.To( title.transform , 0.4f , "localScale" , new Vector3( 1 , 1, 1 ) , false, EaseType.Linear , 0 );
        HOTween.To( title.renderer , 0.4f , "color" , new Color( 1 , 1 , 1 , 1 ) , true, EaseType.Linear , 0 );
        txt1Sequence.Play();
        frameSequence.Play();
        audio.PlayOneShot( seGetTreasure2 );
        yield return new WaitForSeconds( 0.6f );
        // One TweenParms is shared by all five scale tweens of every card. It sets local scale to
        // (0.5, 0.5, 0), absolute, with an overshoot ease.
        var animaParams = new TweenParms().Prop( "localScale" , new Vector3( 0.5f , 0.5f , 0 ) ).Ease( EaseType.EaseOutBack );
        var cardIndex = 0;
        foreach (Transform card in cardsWrapper.transform)
        {
            // The grid slot comes from the card's order: column = index mod 6 and row = index / 6,
            // which is integer division, so the Floor changes nothing. Each step is 0.7 units,
            // starting at (-1.4, 1.05). Example: card 7 is column 1, row 1, at (-0.7, 0.35).
            var posX = -1.4f + ( 0.7f * ( cardIndex % 6 ) );
            var posY = 1.05f - ( 0.7f * Mathf.Floor( cardIndex / 6 ) );
            card.localPosition = new Vector3( posX , card.localPosition.y , card.localPosition.z );
            card.localPosition = new Vector3( card.localPosition.x , posY , card.localPosition.z );
            // The int overload of Random.Range excludes its upper bound, so the tilt is a whole
            // number of degrees from -10 to 9.
            card.localRotation = Quaternion.Euler( 0 , 0 , UnityEngine.Random.Range( -10, 10 ) );
            // Each card drops from 1 unit above its slot. The fall lasts 0.2 + 0.4 × index / 12
            // seconds, so card 0 takes 0.2 s, card 12 takes 0.6 s, and later cards land later.
            HOTween.From( card, 0.2f + ( 0.4f * cardIndex / 12 ), new TweenParms().Prop( "position", new Vector3(0 , 1 , 0 )   , true).Ease( EaseType.EaseOutBack ) );
            // Needs each card's first child to have at least four children, since the following
            // lines index 0 to 3 under it.
            HOTween.To( card.GetChild(0), 0.4f , animaParams );
            HOTween.To( card.GetChild(0).GetChild(0), 0.4f , animaParams );
            HOTween.To( card.GetChild(0).GetChild(1), 0.4f , animaParams );
            HOTween.To( card.GetChild(0).GetChild(2), 0.4f , animaParams );
            HOTween.To( card.GetChild(0).GetChild(3), 0.4f , animaParams );
            cardIndex++;
        }
        // A relative rise of 8.2 world units with EaseInBounce. The particles start when it ends,
        // 0.25 s later.
        HOTween.To( draw.transform, 0.25f , "position" , new Vector3( 0 , 8.2f , 0 ) , true, EaseType.EaseInBounce , 0 );
        yield return new WaitForSeconds( 0.25f );
        particle.particleSystem.Play();
        audio.PlayOneShot( seGetTreasure );
        // The target is absolute, so the particle object moves to the world origin over 0.9 s.
        HOTween.To( particle.transform, 0.9f , "position" , new Vector3( 0 , 0 , 0 ) , false, EaseType.EaseOutCubic , 0);
        // This last 5 s wait only keeps the coroutine alive; nothing follows it.
        yield return new WaitForSeconds( 5 );
    }
    /// <summary>
    /// Tutorial pointer. The arrow bobs 0.2 down and up twice, 2 s per pass, and the aura shrinks
    /// by 1 on x and y over 0.45 s starting 0.5 s into each pass. The loop restarts endlessly,
    /// replaying both from the start of the sequence each pass.
    /// </summary>
    public virtual void AnimaTutorial()
    {
        var tipsElem = GameObject.Find("anima-tutorial/ico-arrow");
        var auraElem = GameObject.Find("anima-tutorial/tutorial-aura");
        var upDownSequence = new Sequence(new SequenceParms().Loops(-1));
        upDownSequence.Append(
            HOTween.To(tipsElem.transform, 0.5f, "localPosition", new Vector3(0, -0.2f, 0), true, 
                        EaseType.Linear, 0));
        upDownSequence.Append(
            HOTween.To(tipsElem.transform, 0.5f, "localPosition", new Vector3(0, 0.2f, 0), true, 
            EaseType.Linear, 0));
        upDownSequence.Append(
            HOTween.To(tipsElem.transform, 0.5f, "localPosition", new Vector3(0, -0.2f, 0), true, 
                EaseType.Linear, 0));
        upDownSequence.Append(
            HOTween.To(tipsElem.transform, 0.5f, "localPosition", new Vector3(0, 0.2f, 0), true, 
                EaseType.Linear, 0));
        upDownSequence.Insert(
            0.5f, 
            HOTween.To(auraElem.transform, 0.45f, "localScale", new Vector3(-1, -1, 0), true, EaseType.Linear, 0));
        upDownSequence.Play();
    }
    public virtual void Main()
    {
    }
}
