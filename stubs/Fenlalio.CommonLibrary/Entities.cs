// Stand-in for the maker's common library (Fenlalio.CommonLibrary), written from what src/ calls.
using Fenlalio.CommonLibrary.Collections;

namespace Fenlalio.CommonLibrary.Entities {
    public class EntityList<T> : CustomList<T> {
    }
}
