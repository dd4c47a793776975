// Replacement for the HOTween tweening library (Holoville.HOTween), written from what AnimaSamples
// calls: tweens and sequences of tweens that move Vector2, Vector3, Color and Quaternion members of
// objects on the UnityEngine stand-in, frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { Linear, EaseInSine, EaseOutSine, EaseOutCubic, EaseInBounce, EaseOutBounce, EaseOutBack, EaseInOutBack }

    public enum LoopType { Restart, Yoyo }

    public static class HOTween
    {
        internal static readonly List<Timeline> running = new List<Timeline>();

        // Puts the object whose Update moves every running tween into the scene, again after a reload.
        public static void Init()
        {
            if (GameObject.Find(Updater.Name) == null)
                new GameObject(Updater.Name).AddComponent(typeof(Updater));
        }

        public static Tweener To(object target, float duration, string property, object endValue, bool isRelative, EaseType easeType, float delay)
        {
            return Run(new Tweener(target, duration, property, endValue, isRelative, easeType, delay, false));
        }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            return To(target, duration, parms.property, parms.value, parms.relative, parms.ease, parms.delay);
        }

        public static Tweener From(object target, float duration, string property, object fromValue, bool isRelative, EaseType easeType, float delay)
        {
            return Run(new Tweener(target, duration, property, fromValue, isRelative, easeType, delay, true));
        }

        public static Tweener From(object target, float duration, TweenParms parms)
        {
            return From(target, duration, parms.property, parms.value, parms.relative, parms.ease, parms.delay);
        }

        public static void Kill()
        {
            running.Clear();
        }

        // Ends the tween or sequence given, or else every running tween whose target it is.
        public static void Kill(object target)
        {
            running.RemoveAll(t => t == target || t is Tweener tween && tween.target == target);
        }

        internal static void Update(float elapsed)
        {
            foreach (var timeline in running.ToArray())
                if (running.Contains(timeline) && timeline.Advance(elapsed))
                    running.Remove(timeline);
        }

        static Tweener Run(Tweener tween)
        {
            running.Add(tween);
            return tween;
        }
    }

    public class TweenParms
    {
        internal string property;
        internal object value;
        internal bool relative;
        internal EaseType ease;
        internal float delay;

        public TweenParms Prop(string propName, object endValue)
        {
            return Prop(propName, endValue, false);
        }

        public TweenParms Prop(string propName, object endValue, bool isRelative)
        {
            property = propName;
            value = endValue;
            relative = isRelative;
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        public TweenParms Delay(float delay)
        {
            this.delay = delay;
            return this;
        }
    }

    public class SequenceParms
    {
        internal int loops = 1;
        internal LoopType loopType;

        public SequenceParms Loops(int loops)
        {
            return Loops(loops, LoopType.Restart);
        }

        // -1 loops forever.
        public SequenceParms Loops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }
    }

    // Moves one member of its target from a start value to an end value. A To tween reads its start
    // when it first runs; a From tween sets its target to the from value at once and goes back.
    public class Tweener : Timeline
    {
        internal readonly object target;
        internal readonly float duration;
        readonly MemberInfo member;
        readonly object value;
        readonly bool relative;
        readonly EaseType ease;
        readonly float delay;
        float elapsed;
        float[] start, end;

        internal Tweener(object target, float duration, string property, object value, bool relative, EaseType ease, float delay, bool from)
        {
            this.target = target;
            this.duration = duration;
            member = (MemberInfo)target.GetType().GetProperty(property) ?? target.GetType().GetField(property);
            this.value = value;
            this.relative = relative;
            this.ease = ease;
            this.delay = delay;
            if (from)
            {
                end = Plug.Split(Get());
                start = Goal(end);
                Render(0);
            }
        }

        internal override bool Advance(float elapsed)
        {
            this.elapsed += elapsed;
            if (this.elapsed >= delay)
                Render(this.elapsed - delay);
            return this.elapsed >= delay + duration;
        }

        // Sets the target to where the tween is at that time; before 0 is its start, past its end its end.
        internal void Render(float time)
        {
            if (start == null)
            {
                start = Plug.Split(Get());
                end = Goal(start);
            }
            var k = Curve(duration > 0 ? Math.Clamp(time / duration, 0, 1) : 1);
            Set(start.Select((s, i) => s + (end[i] - s) * k).ToArray());
        }

        float[] Goal(float[] current)
        {
            var given = Plug.Split(value);
            return relative ? current.Select((c, i) => c + given[i]).ToArray() : given;
        }

        object Get()
        {
            return member is PropertyInfo property ? property.GetValue(target) : ((FieldInfo)member).GetValue(target);
        }

        void Set(float[] values)
        {
            if (member is PropertyInfo property)
                property.SetValue(target, Plug.Join(values, property.PropertyType));
            else
                ((FieldInfo)member).SetValue(target, Plug.Join(values, ((FieldInfo)member).FieldType));
        }

        // The standard easing curves: 0 at the start, 1 at the end.
        float Curve(float t)
        {
            const float back = 1.70158f;
            switch (ease)
            {
                case EaseType.EaseInSine:
                    return 1 - (float)Math.Cos(t * Math.PI / 2);
                case EaseType.EaseOutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case EaseType.EaseOutCubic:
                    return 1 - (1 - t) * (1 - t) * (1 - t);
                case EaseType.EaseInBounce:
                    return 1 - Bounce(1 - t);
                case EaseType.EaseOutBounce:
                    return Bounce(t);
                case EaseType.EaseOutBack:
                    return 1 + (t - 1) * (t - 1) * ((back + 1) * (t - 1) + back);
                case EaseType.EaseInOutBack:
                    const float inOut = back * 1.525f;
                    return t < 0.5f
                        ? 2 * t * t * ((inOut + 1) * 2 * t - inOut)
                        : 1 + 2 * (t - 1) * (t - 1) * ((inOut + 1) * 2 * (t - 1) + inOut);
                default:
                    return t;
            }
        }

        static float Bounce(float t)
        {
            if (t < 1 / 2.75f)
                return 7.5625f * t * t;
            if (t < 2 / 2.75f)
                return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
            if (t < 2.5f / 2.75f)
                return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
            return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
        }
    }

    // Tweens placed on one time line, made paused. A tween put in it runs only as part of it, at its
    // place there; its own delay is ignored.
    public class Sequence : Timeline
    {
        readonly List<KeyValuePair<float, Tweener>> items = new List<KeyValuePair<float, Tweener>>();
        readonly int loops;
        readonly LoopType loopType;
        float length, loopTime, position;
        int loop;

        public Sequence(SequenceParms parms)
        {
            loops = parms.loops;
            loopType = parms.loopType;
        }

        public void Append(Tweener tween)
        {
            Insert(length, tween);
        }

        public void AppendInterval(float duration)
        {
            length += duration;
        }

        public void Insert(float time, Tweener tween)
        {
            HOTween.running.Remove(tween);
            items.Insert(items.FindLastIndex(i => i.Key <= time) + 1, new KeyValuePair<float, Tweener>(time, tween));
            length = Math.Max(length, time + tween.duration);
        }

        public void Play()
        {
            if (!HOTween.running.Contains(this))
                HOTween.running.Add(this);
        }

        public void PlayForward()
        {
            Play();
        }

        public void Pause()
        {
            HOTween.running.Remove(this);
        }

        internal override bool Advance(float elapsed)
        {
            for (; ; )
            {
                var step = Math.Min(elapsed, length - loopTime);
                loopTime += step;
                elapsed -= step;
                Goto(loopType == LoopType.Yoyo && loop % 2 == 1 ? length - loopTime : loopTime);
                if (loopTime < length)
                    return false;
                if (++loop == loops)
                    return true;
                loopTime = 0;
                if (loopType == LoopType.Restart)
                    Goto(0);
                if (elapsed <= 0)
                    return false;
            }
        }

        // Moves every tween whose time the move from the last position to this one passes over;
        // going back, the later ones first, so that a chain of tweens ends at the first one's start.
        void Goto(float time)
        {
            var low = Math.Min(position, time);
            var high = Math.Max(position, time);
            var order = time >= position ? items : Enumerable.Reverse(items);
            foreach (var item in order)
                if (item.Key <= high && item.Key + item.Value.duration >= low)
                    item.Value.Render(time - item.Key);
            position = time;
        }
    }
}

namespace Holoville.HOTween.Core
{
    // What HOTween runs: a tween or a sequence. Advance moves it on and says whether it has ended.
    public abstract class Timeline
    {
        internal abstract bool Advance(float elapsed);
    }

    class Updater : MonoBehaviour
    {
        internal const string Name = "HOTween";

        void Update()
        {
            HOTween.Update(Time.deltaTime);
        }
    }
}

namespace Holoville.HOTween.Plugins
{
    // The values a tween moves, as plain numbers: a Quaternion is tweened by its Euler degrees, so a
    // relative turn of 360 is a whole turn.
    static class Plug
    {
        internal static float[] Split(object value)
        {
            switch (value)
            {
                case Vector2 v:
                    return new[] { v.x, v.y };
                case Vector3 v:
                    return new[] { v.x, v.y, v.z };
                case Color c:
                    return new[] { c.r, c.g, c.b, c.a };
                default:
                    return Split(((Quaternion)value).eulerAngles);
            }
        }

        internal static object Join(float[] values, Type type)
        {
            if (type == typeof(Vector2))
                return new Vector2(values[0], values[1]);
            if (type == typeof(Color))
                return new Color(values[0], values[1], values[2], values[3]);
            if (type == typeof(Quaternion))
                return Quaternion.Euler(values[0], values[1], values[2]);
            return new Vector3(values[0], values[1], values[2]);
        }
    }
}
