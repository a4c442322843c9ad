/*
 * Measures accumulated real time in numbered slots and keeps named sets of those slots in a static
 * registry. A caller creates a named helper with a slot count, then wraps work in BeginTime and
 * EndTime on the same index. Each such pair adds the elapsed real seconds to that slot's total.
 * Totals are read through the indexer, enumeration or ToString, and Clear zeroes them.
 */
namespace AGE
{
    using System;
    using System.Collections;
    using UnityEngine;

    public class TimeDebugHelper : IEnumerable
    {
        private ListView<float> mTimeDebugHelper;
        /// <summary>
        /// Start timestamp per slot, set by BeginTime and reset to 0 by EndTime.
        /// </summary>
        private ListView<float> mTimer;

        public TimeDebugHelper(uint cnt)
        {
            this.mTimeDebugHelper = new ListView<float>();
            this.mTimer = new ListView<float>();
            for (int i = 0; i < cnt; i++)
            {
                this.mTimeDebugHelper.Add(0f);
                this.mTimer.Add(0f);
            }
        }

        public float this[int index]
        {
            get
            {
                return this.mTimeDebugHelper[index];
            }
        }

        public void BeginTime(int index)
        {
           
                this.mTimer[index] = Time.realtimeSinceStartup;
        }

        public void Clear()
        {
           
                int i = 0;
                int count = Mathf.Min(this.mTimeDebugHelper.Count, this.mTimer.Count);
                while (i < count)
                {
                    this.mTimeDebugHelper[i] = 0f;
                    this.mTimer[i] = 0f;
                    i++;
                }
           
        }

        public void EndTime(int index)
        {
          
                // Adds the time since the matching BeginTime to the slot's total. If BeginTime was
                // not called first, mTimer is 0, so the whole time since startup is added.
                this.mTimeDebugHelper[index] += Time.realtimeSinceStartup - this.mTimer[index];
                this.mTimer[index] = 0f;
        }

        public IEnumerator GetEnumerator()
        {
            return this.mTimeDebugHelper.GetEnumerator();
        }

        public override string ToString()
        {
           
                if (this.mTimeDebugHelper == null)
                {
                    return "null";
                }
                string str = string.Empty;
                int i = 0;
                int count = this.mTimeDebugHelper.Count;
                while (i < count)
                {
                    // With two slots holding 1.5 and 0, this yields "0:1.5;1:0;".
                    str = str + i + ":" + this.mTimeDebugHelper[i] + ";";
                    i++;
                }
                return str;
           
        }
    }

    public class ActionDebugHelper
    {
        private static DictionaryView<string, TimeDebugHelper> mTimeDic = new DictionaryView<string, TimeDebugHelper>();


        public static TimeDebugHelper CreateTimeDebugHelper(string name, uint cnt)
        {
            
            {
                TimeDebugHelper helper = new TimeDebugHelper(cnt);
                // A repeated name replaces the stored helper. Earlier references keep their own
                // totals but can no longer be found by name.
                if (mTimeDic.ContainsKey(name))
                {
                    mTimeDic[name] = helper;
                }
                else
                {
                    mTimeDic.Add(name, helper);
                }
                return helper;
            }
        }

        public static TimeDebugHelper GetTimeDebugHelper(string name)
        {
           
            if (mTimeDic.ContainsKey(name))
            {
                return mTimeDic[name];
            }
            // Unknown names yield null, so callers must check the result.
            return null;
        }
    }
}
