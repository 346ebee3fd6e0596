/*
 * Subclass that adds nothing to the framework ObservableCollection, under this namespace.
 */
namespace Groovefish.Common.Collections
{
    public class ObservableCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
    }
}
