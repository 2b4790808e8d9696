/*
 * A response that carries a list of T alongside a status, which the base builds from a web
 * exception status, an HTTP status or an update code. Constructors that take a list but no code
 * report Success, and SetItems stores the given reference, null included.
 */
using System.Collections.Generic;
using System.Net;

internal class ItemList2<T> : UnlockResponse {
    private IList<T> items = new List<T>();
    public ItemList2() {
    }

    public ItemList2(WebExceptionStatus webExceptionStatus) : base(webExceptionStatus) {
    }

    public ItemList2(HttpStatusCode httpStatusCode) : base(httpStatusCode) {
    }

    public ItemList2(UpdateResponseCode code) : base(code) {
    }

    public ItemList2(IList<T> list) : base(UpdateResponseCode.Success) {
        this.SetItems(list);
    }

    public ItemList2(UpdateResponseCode code, IList<T> list) : base(code) {
        this.SetItems(list);
    }

    public IList<T> GetItems() {
        return this.items;
    }

    public void SetItems(IList<T> list) {
        this.items = list;
    }
}
