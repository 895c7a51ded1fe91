// Stand-in for the maker's common library (Fenlalio.CommonLibrary), written from what src/ calls.
using System.Collections.Generic;

namespace Fenlalio.CommonLibrary.Collections {
    public class CustomList<T> : List<T> {

        public CustomList() {
        }

        public CustomList(IEnumerable<T> items)
            : base(items) {
        }
    }
}
