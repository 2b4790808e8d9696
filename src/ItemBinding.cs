/*
 * Pairs a list of BindingItem with a BindingContext and stores both references as given, with no
 * null checks.
 */
using System.Collections.Generic;

internal sealed class ItemBinding {
    private readonly IList<BindingItem> items;
    private readonly BindingContext context;
    public ItemBinding(IList<BindingItem> items, BindingContext context) { this.items = items; this.context = context; }
}
