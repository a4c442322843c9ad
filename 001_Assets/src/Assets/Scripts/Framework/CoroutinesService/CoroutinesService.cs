using System.Collections;
using System.Collections.Generic;
using Assets.Plugins.Common;
using UnityEngine;

namespace Assets.Scripts.Framework.CoroutinesService
{
    /// <summary>
    /// 全局协程：非MonoBehaviour对象通过编号启动与停止协程
    /// </summary>
    public class CoroutinesService : MonoSingleton<CoroutinesService>
    {
        private readonly Dictionary<uint, Coroutine> _coroutines = new Dictionary<uint, Coroutine>();
        private uint _nextId;

        public uint StartGlobalCoroutine(IEnumerator routine)
        {
            uint id = ++_nextId;
            _coroutines[id] = StartCoroutine(routine);
            return id;
        }

        public void StopGlobalCoroutine(uint id)
        {
            Coroutine coroutine;
            if (_coroutines.TryGetValue(id, out coroutine))
            {
                StopCoroutine(coroutine);
                _coroutines.Remove(id);
            }
        }
    }
}
