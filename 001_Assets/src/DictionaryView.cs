using System.Collections.Generic;

/// <summary>
/// 字典
/// </summary>
public class DictionaryView<TKey, TValue> : Dictionary<TKey, TValue>
{
}
