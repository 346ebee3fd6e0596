/*
 * Carries the trimmed, non-empty query and a search type, which SearchBox always sets to Songs.
 */
using System;

namespace Groovefish.UI.Controls
{
    public class SearchEventArgs : EventArgs
    {
        public SearchEventArgs(string query, string type)
        {
            Query = query;
            Type = type;
        }

        public string Query { get; private set; }
        public string Type { get; private set; }
    }
}
