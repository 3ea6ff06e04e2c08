// Stand-in for the Unity engine (UnityEngine.dll): MonoBehaviour scheduling (coroutines, Invoke). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this };
            c.stack.Push(routine);
            Player.coroutines.Add(c);
            c.Step();
            return c;
        }

        /// <summary>Starts a parameterless IEnumerator method of any access level.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Player.FindMethod(GetType(), methodName, 0);
            if (m == null) { Debug.Log("StartCoroutine: no method " + methodName + " on " + GetType().Name); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void Invoke(string methodName, float time) { Player.invokes.Add(new Player.Invocation(this, methodName, time, -1)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.invokes.Add(new Player.Invocation(this, methodName, time, repeatRate)); }
        public void CancelInvoke() { Player.invokes.RemoveAll(i => i.target == this); }
        public void CancelInvoke(string methodName) { Player.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
        public bool IsInvoking(string methodName) { return Player.invokes.Any(i => i.target == this && i.method == methodName); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        internal int resumeFrame;
        internal double resumeTime;
        internal Coroutine waitFor;

        internal bool Due(bool eofPhase)
        {
            if (done || eofPhase != endOfFrame || Player.frame < resumeFrame) return false;
            if (waitFor != null && !waitFor.done) return false;
            return Player.clock >= resumeTime - 1e-4;
        }

        /// <summary>Runs to the next yield and records what it waits for.</summary>
        internal void Step()
        {
            waitFor = null; endOfFrame = false; resumeTime = 0;
            while (true)
            {
                if (stack.Count == 0 || owner.destroyed) { done = true; return; }
                var top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Player.Report(e, owner.GetType().Name + " coroutine"); done = true; return; }
                if (!moved) { stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator ie) { stack.Push(ie); continue; }
                // Any other yielded value resumes on the next frame. In Unity, an AsyncOperation
                // or WWW holds the coroutine until it completes.
                resumeFrame = Player.frame + 1;
                if (y is Coroutine c) { if (c.done) continue; waitFor = c; }
                else if (y is WaitForSeconds w) resumeTime = Player.clock + w.seconds;
                else if (y is WaitForEndOfFrame) { endOfFrame = true; if (!Player.inEndOfFrame) resumeFrame = Player.frame; }
                return;
            }
        }
    }
}
