// Stand-in for Unity's engine (UnityEngine): MonoBehaviour with Invoke and coroutines, and the yield
// instructions that a coroutine may wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step(Coroutine.Phase.Start);
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            Coroutine c = StartCoroutine((IEnumerator)Engine.Call(this, methodName, value));
            c.methodName = methodName;
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this && c.Root == routine) c.done = true;
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this) c.done = true;
        }

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.InvokeEntry(this, methodName, Time.time + time, -1)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.InvokeEntry(this, methodName, Time.time + time, repeatRate));
        }
        public void CancelInvoke() { Engine.invokes.RemoveAll(e => e.owner == this); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(e => e.owner == this && e.method == methodName); }
        public bool IsInvoking() { return Engine.invokes.Exists(e => e.owner == this); }
        public bool IsInvoking(string methodName) { return Engine.invokes.Exists(e => e.owner == this && e.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// priority is only stored and changes nothing here, whereas Unity uses it to order
        /// asynchronous operations.
        /// </summary>
        public int priority { get; set; }
    }

    /// <summary>A running coroutine: a stack of enumerators, so that a yielded IEnumerator runs nested.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Start, Update, EndOfFrame }
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal string methodName;
        internal bool done;
        object waitOn;
        float waitUntil;
        int yieldFrame;
        IEnumerator root;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            if (routine == null) done = true; else stack.Push(routine);
        }
        internal IEnumerator Root { get { return root; } }

        internal bool Ready(Phase phase)
        {
            if (done) return false;
            object w = waitOn;
            if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
            // Every other wait resumes in a later frame's update, at the earliest.
            if (phase == Phase.EndOfFrame || Time.frameCount <= yieldFrame) return false;
            if (w is WaitForSeconds) return Time.time >= waitUntil;
            if (w is Coroutine) return ((Coroutine)w).done;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
            // WaitForFixedUpdate and a yielded null both reach this line and so resume in the next
            // frame's update; Unity instead resumes WaitForFixedUpdate after the next physics
            // step.
            return true;
        }

        internal void Step(Phase phase)
        {
            while (!done)
            {
                if (stack.Count == 0) { done = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Engine.LogException(e); done = true; return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator && !(y is CustomYieldInstruction)) { stack.Push((IEnumerator)y); continue; }
                waitOn = y;
                yieldFrame = Time.frameCount;
                if (y is WaitForSeconds) waitUntil = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
        }
    }
}
