/*
 * An observable list of items that also carries the key of its group, so grouped list views can
 * show a header per group while still reacting to item changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ALNEVEX.Models
{
    public class ListItemGroup<TListItemGroupKey, TListItem> : ObservableCollection<TListItem>
    {
        public TListItemGroupKey GroupKey { get; protected set; }

        public ListItemGroup(TListItemGroupKey groupKey)
            : base()
        {
            this.GroupKey = groupKey;
        }

        public ListItemGroup(TListItemGroupKey groupKey, IEnumerable<TListItem> collection)
            : base(collection)
        {
            this.GroupKey = groupKey;
        }
    }
}
