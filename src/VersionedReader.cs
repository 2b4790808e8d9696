internal sealed class VersionedReader : AdapterBase {
    private readonly BaseWrapper2 sequence;
    private readonly NumberWrapper versionNumber;
    private readonly ProviderWrapper provider;
    private readonly Grammar grammar;
    private readonly TimeWrapper startTime;
    private readonly TimeWrapper endTime;
    private readonly BaseWrapper2 entries;
    private readonly ExtensionTable extensions;
    public int Version {
        // The stored number is zero-based, so a stored 0 reports version 1 and a stored 2 reports
        // version 3.
        get => versionNumber.IntValue() + 1;
    }

    /// <summary>
    /// Wraps the source lazily: nothing is converted until an element is read.
    /// </summary>
    private sealed class ConvertingEnumerable : System.Collections.Generic.IEnumerable<EntryNode>, System.Collections.IEnumerable {
        private readonly System.Collections.Generic.IEnumerable<AdapterBase> source;
        internal ConvertingEnumerable(System.Collections.Generic.IEnumerable<AdapterBase> source) {
            this.source = source;
        }
        public System.Collections.Generic.IEnumerator<EntryNode> GetEnumerator() {
            return new VersionedReader.ConvertingEnumerable.ConvertingEnumerator(source.GetEnumerator());
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        internal sealed class ConvertingEnumerator : System.Collections.Generic.IEnumerator<EntryNode>, System.Collections.IEnumerator, System.IDisposable {
            private readonly System.Collections.Generic.IEnumerator<AdapterBase> inner;
            internal ConvertingEnumerator(System.Collections.Generic.IEnumerator<AdapterBase> inner) {
                this.inner = inner;
            }
            /// <summary>
            /// Disposing this enumerator also disposes the underlying one.
            /// </summary>
            public void Dispose() {
                inner.Dispose();
                System.GC.SuppressFinalize((object)this);
            }
            public bool MoveNext() {
                return inner.MoveNext();
            }
            public void Reset() {
                inner.Reset();
            }
            public EntryNode Current {
                // Converts on each read, so reading Current twice converts the same item twice.
                get => EntryNode.GetInstance((object)inner.Current);
            }
            object System.Collections.IEnumerator.Current {
                get => Current;
            }
        }
    }
}
