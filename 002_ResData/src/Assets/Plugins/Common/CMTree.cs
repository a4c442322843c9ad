/*
 * Tree that holds a first node. Each node has a value and a list of children that starts empty.
 */
using System.Collections.Generic;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 树：根节点与各节点的子节点
    /// </summary>
    public class CMTree<T>
    {
        public class Node
        {
            public T Value;
            public List<Node> Child = new List<Node>();
        }

        public Node FirstNode;
    }
}
