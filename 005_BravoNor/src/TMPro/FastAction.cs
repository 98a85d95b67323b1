/*
 * Delegate lists with no duplicates. A linked list keeps the call order, and a dictionary maps
 * each delegate to its node, so Add, Remove and the duplicate check avoid scanning the list. The
 * generic class repeats the same logic for handlers that take one argument.
 */
using System;
using System.Collections.Generic;

namespace TMPro
{
    public class FastAction
    {
        private LinkedList<Action> delegates = new LinkedList<Action>();

        private Dictionary<Action, LinkedListNode<Action>> lookup = new Dictionary<Action, LinkedListNode<Action>>();

        public void Add(Action rhs)
        {
            // A delegate already present is ignored, so it keeps its first place and runs once per
            // Call.
            if (lookup.ContainsKey(rhs))
            {
                return;
            }
            lookup[rhs] = delegates.AddLast(rhs);
        }

        public void Remove(Action rhs)
        {
            LinkedListNode<Action> value;
            // Removing a delegate that was never added, or was already removed, does nothing.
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
                // The next node is read before the call, so a handler that removes itself during
                // Call does not end the walk early.
                var next = node.Next;
                node.Value();
                node = next;
            }
        }
    }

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
                // A handler added during Call runs in the same pass unless it was added while the
                // last node was running.
                var next = node.Next;
                node.Value(arg1);
                node = next;
            }
        }
    }
}
