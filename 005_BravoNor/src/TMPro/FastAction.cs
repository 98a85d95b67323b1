using System;
using System.Collections.Generic;

namespace TMPro
{
    /// <summary>
    /// Ordered multicast list: adds ignore duplicates, removal is by dictionary lookup, and calls
    /// run in add order.
    /// </summary>
    public class FastAction
    {
        private LinkedList<Action> delegates = new LinkedList<Action>();

        private Dictionary<Action, LinkedListNode<Action>> lookup = new Dictionary<Action, LinkedListNode<Action>>();

        public void Add(Action rhs)
        {
            if (lookup.ContainsKey(rhs))
            {
                return;
            }
            lookup[rhs] = delegates.AddLast(rhs);
        }

        public void Remove(Action rhs)
        {
            LinkedListNode<Action> value;
            if (lookup.TryGetValue(rhs, out value))
            {
                lookup.Remove(rhs);
                delegates.Remove(value);
            }
        }

        public void Call()
        {
            var node = delegates.First;
            while (node != null)
            {
                // The next node is read after the call, so a handler that removes itself during
                // Call ends the walk early.
                node.Value();
                node = node.Next;
            }
        }
    }

    /// <summary>
    /// Same as FastAction but forwards one argument to each handler.
    /// </summary>
    public class FastAction<A>
    {
        private LinkedList<Action<A>> delegates = new LinkedList<Action<A>>();

        private Dictionary<Action<A>, LinkedListNode<Action<A>>> lookup = new Dictionary<Action<A>, LinkedListNode<Action<A>>>();

        public void Add(Action<A> rhs)
        {
            if (lookup.ContainsKey(rhs))
            {
                return;
            }
            lookup[rhs] = delegates.AddLast(rhs);
        }

        public void Remove(Action<A> rhs)
        {
            LinkedListNode<Action<A>> value;
            if (lookup.TryGetValue(rhs, out value))
            {
                lookup.Remove(rhs);
                delegates.Remove(value);
            }
        }

        public void Call(A arg1)
        {
            var node = delegates.First;
            while (node != null)
            {
                node.Value(arg1);
                node = node.Next;
            }
        }
    }
}
