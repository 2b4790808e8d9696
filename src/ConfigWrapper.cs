/*
 * Wraps a BaseWrapper2 that is passed in directly and must not be null, or shared with another
 * ConfigWrapper, or built as a FilterResolver over policy handlers passed as AdapterBase items.
 */
using System;

internal class ConfigWrapper : AdapterBase {
    private BaseWrapper2 wrapped;
    internal ConfigWrapper(BaseWrapper2 wrapped) {
        if (wrapped == null)
            throw new ArgumentNullException(StringTable.GetString(2071173447));

        this.wrapped = wrapped;
    }

    internal ConfigWrapper(ConfigWrapper obj) {
        this.wrapped = obj.wrapped;
    }

    public ConfigWrapper(params PolicyHandler[] handlers) {
        AdapterBase[] items = handlers;
        this.wrapped = new FilterResolver(items);
    }
}
