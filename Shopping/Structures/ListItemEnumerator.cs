/*
 * Walks a List<BaseListItem> in order through the non-generic IEnumerator protocol, starting
 * before the first element at position -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace Shopping.Structures
{
    public class ListItemEnumerator : IEnumerator
    {
        List<BaseListItem> lstListItems;
        private int position;

        public ListItemEnumerator(List<BaseListItem> l)
        {
            lstListItems = l;
            position = -1;
        }

        public Object Current
        {
            get
            {
                // Reading Current before the first MoveNext, or after MoveNext has returned false,
                // throws InvalidOperationException.
                if (position >= 0 && position < lstListItems.Count)
                {
                    return lstListItems[position];
                }
                throw new InvalidOperationException();
            }
        }

        public bool MoveNext()
        {
            position++;
            return (position < lstListItems.Count);
        }

        public void Reset()
        {
            position = -1;
        }
    }
}
