/*
 * Extends the keyed list-item group with a start and an end color, so a grouped list can paint
 * each group with its own gradient; both constructors only forward to the base.
 */
using System.Collections;
using System.Collections.Generic;

using Xamarin.Forms;

namespace ALNEVEX.Models
{
    public class GradientListItemGroup<TListItemGroupKey, TListItem> : ListItemGroup<TListItemGroupKey, TListItem>
    {
        public GradientListItemGroup(TListItemGroupKey groupKey) : base(groupKey)
        {
        }

        public GradientListItemGroup(TListItemGroupKey groupKey, IEnumerable<TListItem> collection) : base(groupKey, collection)
        {
        }

        public Color GradientStartColor { get; set; }

        public Color GradientEndColor { get; set; }
    }
}
