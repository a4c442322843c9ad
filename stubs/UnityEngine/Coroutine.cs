// Stand-in for Unity's coroutines: Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private float _resumeAt;
        private Coroutine _waitFor;
        internal bool done;
        internal readonly int startFrame = Time.frameCount;
        internal bool waitsForEndOfFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            _stack.Push(routine);
        }

        /// <summary>Runs the routine up to its next yield, unless what it waits for is not yet due.</summary>
        internal void Step(float now, bool resumed)
        {
            if (resumed && (now + 1E-5f < _resumeAt || (_waitFor != null && !_waitFor.done)))
            {
                return;
            }
            _waitFor = null;
            _resumeAt = 0f;
            waitsForEndOfFrame = false;
            while (_stack.Count > 0 && !done)
            {
                IEnumerator top = _stack.Peek();
                if (!top.MoveNext())
                {
                    _stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    _stack.Push((IEnumerator)current);
                    continue;
                }
                if (current is WaitForSeconds)
                {
                    _resumeAt = now + ((WaitForSeconds)current).seconds;
                }
                else if (current is WaitForEndOfFrame)
                {
                    waitsForEndOfFrame = true;
                }
                else if (current is Coroutine)
                {
                    _waitFor = (Coroutine)current;
                }
                // Any other yielded value resumes on the next frame. An AsyncOperation, for
                // example, is not waited on here, while Unity waits until it finishes.
                return;
            }
            done = true;
        }
    }
}
