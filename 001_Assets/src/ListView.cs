/*
 * Plain List subclass that adds no behavior. The capacity constructor passes straight to List.
 */
using System.Collections.Generic;

/// <summary>
/// 列表
/// </summary>
public class ListView<T> : List<T>
{
    public ListView()
    {
    }

    public ListView(int capacity) : base(capacity)
    {
    }
}
