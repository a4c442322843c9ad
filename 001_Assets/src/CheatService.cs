/*
 * Debug menu registry. Initialize finds every concrete ICheatData class in the interface's
 * assembly and creates one instance of each, sorted by type name. Apply looks up an entry by its
 * Name and an option by its text, then passes the option's index to Finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Plugins.Common;

/// <summary>
/// 调试菜单：每个调试项一个实例，列出名字与选项，按选择调用 Finish
/// </summary>
public class CheatService : Singleton<CheatService>
{
    /// <summary>
    /// 当前选择的 TDir 服务器序号（从1开始）
    /// </summary>
    public int CheatTDirServerIndex;

    public List<ICheatData> Entries { get; private set; }

    public override bool Initialize()
    {
        // Each class needs a public parameterless constructor, or Activator.CreateInstance throws.
        Entries = typeof(ICheatData).Assembly.GetTypes()
            .Where(t => typeof(ICheatData).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
            .OrderBy(t => t.Name)
            .Select(t => (ICheatData)Activator.CreateInstance(t))
            .ToList();
        return true;
    }

    /// <summary>
    /// 选择调试项 name 的选项 item；未知的名字或选项被拒绝并列出可选的
    /// </summary>
    public bool Apply(string name, string item)
    {
        // When two entries share a name, the first one in type-name order wins.
        ICheatData entry = Entries.Find(e => e.Name() == name);
        if (entry == null)
        {
            Log.LogE("Cheat - unknown entry \"{0}\"; known: {1}", name, string.Join(", ", Entries.Select(e => e.Name())));
            return false;
        }
        // Option matching is exact and case-sensitive, and the index of the first match is passed
        // on.
        int index = Array.IndexOf(entry.Items(), item);
        if (index < 0)
        {
            Log.LogE("Cheat - unknown item \"{0}\" of \"{1}\"; known: {2}", item, name, string.Join(", ", entry.Items()));
            return false;
        }
        Log.LogW("Cheat - {0} = {1}", name, item);
        entry.Finish(index);
        return true;
    }
}
