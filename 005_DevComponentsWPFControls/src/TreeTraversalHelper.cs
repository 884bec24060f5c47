/*
 * Finds the AdvTreeNode container for a data item anywhere in an AdvTree. A depth-first search
 * uses reflection to walk the item graph through every public instance property whose type counts
 * as enumerable. On a Stack it records the chain of items from the top-level item down to the
 * match. The FindNodeForItem overloads then pop that chain, asking each level's
 * ItemContainerManager for the item's container and moving down to that node's own manager until
 * the matched item's node is reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace DevComponents.WPF.Controls
{
    internal static class TreeTraversalHelper
    {
        public static AdvTreeNode FindNodeForItem(AdvTree tree, object match, bool createIfUnrealized)
        {
            var path = new Stack();
            // If the item is not found, the method returns null before any container is looked up.
            if (!FindItemInTree(tree.Items, match, ref path)) return null;
            ItemContainerManager manager = tree.ItemContainerManager;
            AdvTreeNode node = null;
            // Each pop yields the item one level deeper. The loop ends with a null result if a
            // manager returns no AdvTreeNode or a node has no child manager before the match is
            // reached.
            while (path.Count > 0 && manager != null)
            {
                object pathItem = path.Pop();
                AdvTreeNode localNode = manager.ContainerFromItem(pathItem, createIfUnrealized) as AdvTreeNode;
                if (localNode == null) break;
                // Equals is used instead of a reference comparison, so an item whose Equals
                // override matches the target also ends the walk.
                if (Equals(pathItem, match))
                {
                    node = localNode;
                    break;
                }

                manager = localNode.ItemContainerManager;
            }
            return node;
        }
        public static AdvTreeNode FindNodeForItem<T>(AdvTree tree, Predicate<T> match, bool createIfUnrealized)
        {
            var path = new Stack();
            T matchedItem = FindItemInTree(tree.Items, match, ref path);
            // A null result means no item satisfied the predicate.
            if (matchedItem == null) return null;
            ItemContainerManager manager = tree.ItemContainerManager;
            AdvTreeNode node = null;
            while (path.Count > 0 && manager != null)
            {
                object pathItem = path.Pop();
                var localNode = manager.ContainerFromItem(pathItem, createIfUnrealized) as AdvTreeNode;
                if (localNode == null) break;
                // The popped item is compared with the matched item itself, because the predicate
                // was already applied during the search.
                if (pathItem.Equals(matchedItem))
                {
                    node = localNode;
                    break;
                }

                manager = localNode.ItemContainerManager;
            }
            return node;
        }
        /// <summary>
        /// Items are pushed only as the recursion returns successfully, so the match is pushed
        /// first and the top-level item last, and popping starts at the root. Example: A has a
        /// Children property that holds B, and B's Children holds the target C; the pushes are C,
        /// B, A and the pops are A, B, C.
        /// </summary>
        public static bool FindItemInTree(this IEnumerable root, object match, ref Stack path)
        {
            foreach (var item in root)
            {
                // An item equal to the target ends the search at this level, and its own
                // properties are not searched.
                if (Equals(item, match))
                {
                    path.Push(item);
                    return true;
                }

                // Properties are read by reflection from each item's runtime type. The first
                // enumerable property whose subtree contains the match wins, and later properties
                // are skipped.
                PropertyInfo[] properties = item.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (PropertyInfo info in properties)
                {
                    if (info.PropertyType.IsEnumerable())
                    {
                        var children = info.GetValue(item, null) as IEnumerable;
                        // A failed subtree search pushes nothing, so path holds only the
                        // successful chain.
                        if (children != null && FindItemInTree(children, match, ref path))
                        {
                            path.Push(item);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same search driven by a predicate. Only items assignable to T are tested, but every
        /// item, whatever its type, is still searched through its enumerable properties.
        /// </summary>
        public static T FindItemInTree<T>(this IEnumerable root, Predicate<T> itemMatch, ref Stack path)
        {
            foreach (var item in root)
            {
                if (item is T)
                {
                    var t = (T)item;
                    if (itemMatch(t))
                    {
                        path.Push(t);
                        return t;
                    }
                }

                PropertyInfo[] properties = item.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (PropertyInfo info in properties)
                {
                    if (info.PropertyType.IsEnumerable())
                    {
                        var children = info.GetValue(item, null) as IEnumerable;
                        if (children != null)
                        {
                            T match = FindItemInTree(children, itemMatch, ref path);
                            // The recursion returns default(T) when nothing matches, which is null
                            // for reference types.
                            if (match != null)
                            {
                                path.Push(item);
                                return match;
                            }
                        }
                    }
                }
            }
            return default(T);
        }

    }
}
