// Stand-in for the Lync client SDK's contact search box (Microsoft.Lync.Controls). A plain
// stand-in: the real box asks the running Lync client for contacts, and no Lync client is on
// this host, so no search is ever started; the box holds its state and results for its callers.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Lync.Model;

namespace Microsoft.Lync.Controls
{
    public enum SearchState { None, Completed }

    public class SearchResult
    {
        public SearchResult(Contact contact) { Contact = contact; }
        public Contact Contact { get; private set; }
    }

    public class ContactSearchInputBox : Control
    {
        public static readonly DependencyProperty SearchStateProperty = DependencyProperty.Register(
            "SearchState", typeof(SearchState), typeof(ContactSearchInputBox), new PropertyMetadata(SearchState.None));

        public ContactSearchInputBox() { Results = new ObservableCollection<SearchResult>(); }

        public SearchState SearchState
        {
            get { return (SearchState)GetValue(SearchStateProperty); }
            set { SetValue(SearchStateProperty, value); }
        }

        public ObservableCollection<SearchResult> Results { get; private set; }
    }
}
