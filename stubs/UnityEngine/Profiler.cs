// Stand-in for Unity's UnityEngine.Profiler (the API before 5.5): managed memory figures of this process.
using System;

namespace UnityEngine
{
    public static class Profiler
    {
        public static uint GetMonoUsedSize() { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); }
        public static uint GetMonoHeapSize() { return Math.Max((uint)Math.Min(GC.GetGCMemoryInfo().HeapSizeBytes, uint.MaxValue), GetMonoUsedSize()); }
    }
}
