// Stand-in for the tween library (DG.Tweening): DORotate turns a transform over scaled game time and
// calls its OnComplete callback once when the time is up. The game uses these tweens as timers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode { Fast, WorldAxisAdd }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();

        readonly Transform target;
        readonly Vector3 endValue;
        readonly RotateMode mode;
        readonly double endsAt;
        readonly int frame;
        TweenCallback onComplete;

        internal Tween(Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            this.target = target;
            this.endValue = endValue;
            this.mode = mode;
            endsAt = Player.clock + duration;
            frame = Player.frame;
            running.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        // A tween whose target was destroyed is dropped without its callback.
        internal static void Advance()
        {
            foreach (var t in running.ToList())
            {
                if (t.target == null)
                {
                    running.Remove(t);
                }
                else if (t.frame < Player.frame && Player.Due(t.endsAt))
                {
                    running.Remove(t);
                    t.target.rotation.eulerAngles = t.mode == RotateMode.WorldAxisAdd ? t.target.rotation.eulerAngles + t.endValue : t.endValue;
                    t.onComplete?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) =>
            new Tween(target, endValue, duration, mode);
    }
}
