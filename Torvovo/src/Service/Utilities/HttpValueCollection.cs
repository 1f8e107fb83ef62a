/*
 * Parses and rebuilds query-style strings as an ordered list of key/value pairs that may repeat
 * keys and may have null keys. The string constructors hand non-empty input to FillFromString,
 * which splits on '&' and on the first '=' of each segment, optionally unescaping. ToString
 * reverses this, optionally escaping and skipping excluded keys. Lookups by key compare ordinally,
 * ignore case and act on the first match in insertion order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Torvovo.Service.Utilities
{
    /// <summary>
    /// Holds one pair; Key is null for a segment that had no '=', and ToString writes such a pair
    /// as a bare value.
    /// </summary>
    public sealed class HttpValue
    {
        public HttpValue()
        {
        }

        public HttpValue(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Deriving from Collection&lt;HttpValue&gt; keeps duplicates and insertion order, so
    /// index-based access works alongside the key lookups.
    /// </summary>
    public class HttpValueCollection : Collection<HttpValue>
    {
        public HttpValueCollection()
        { }

        public HttpValueCollection(string query)
           : this(query, true)
        {
        }

        /// <summary>
        /// A null or empty query leaves the collection empty rather than adding a single empty
        /// pair.
        /// </summary>
        public HttpValueCollection(string query, bool urlencoded)
        {
            if (!string.IsNullOrEmpty(query))
                this.FillFromString(query, urlencoded);
        }

        /// <summary>
        /// Both accessors use LINQ First, so a missing key throws InvalidOperationException. The
        /// setter changes only the first match and never adds a pair, so use ContainsKey or Add for
        /// new keys.
        /// </summary>
        public string this[string key]
        {
            get
            {
                return this.First((x) => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)).Value;
            }
            set
            {
                this.First((x) => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)).Value = value;
            }
        }

        public void Add(string key, string value)
        {
            this.Add(new HttpValue(key, value));
        }

        public bool ContainsKey(string key)
        {
            return this.Any((x) => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns every value for the key in insertion order, or an empty array when none match.
        /// </summary>
        public string[] GetValues(string key)
        {
            return this.Where((x) => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)).Select((x) => x.Value).ToArray();
        }

        public override string ToString()
        {
            return this.ToString(true);
        }

        public virtual string ToString(bool urlencoded)
        {
            return this.ToString(urlencoded, null);
        }

        /// <summary>
        /// Pairs whose non-null key is in excludeKeys are dropped, and '&amp;' is written only once
        /// output exists, so skipping leaves no stray separator. Example: ("a","1"), ("b",""),
        /// (null,"x") gives "a=1&amp;b=&amp;x".
        /// </summary>
        public virtual string ToString(bool urlencoded, IDictionary excludeKeys)
        {
            if (this.Count == 0)
                return string.Empty;

            var sb = new StringBuilder();
            foreach (var item in this)
            {
                var key = item.Key;

                if (excludeKeys != null && key != null && excludeKeys.Contains(key))
                {
                    continue;
                }

                var value = item.Value;

                if (urlencoded)
                    key = key != null ? Uri.EscapeDataString(key) : null;

                if (sb.Length > 0)
                    sb.Append('&');

                sb.Append(key != null ? (key + "=") : string.Empty);

                if (value != null && value.Length > 0)
                {
                    if (urlencoded)
                        value = Uri.EscapeDataString(value);

                    sb.Append(value);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Takes the first '=' in each segment as the divider, so "a=b=c&amp;d" yields ("a","b=c")
        /// and (null,"d"). An empty segment, as in "a&amp;&amp;b", yields (null,"").
        /// </summary>
        private void FillFromString(string query, bool urlencoded)
        {
            var length = (query != null) ? query.Length : 0;
            for (int i = 0; i < length; i++)
            {
                int startIndex = i;
                int equalsIndex = -1;
                while (i < length)
                {
                    char ch = query[i];
                    if (ch == '=')
                    {
                        if (equalsIndex < 0)
                        {
                            equalsIndex = i;
                        }
                    }
                    else if (ch == '&')
                    {
                        break;
                    }
                    i++;
                }
                string key = null;
                string value = null;
                if (equalsIndex >= 0)
                {
                    key = query.Substring(startIndex, equalsIndex - startIndex);
                    value = query.Substring(equalsIndex + 1, (i - equalsIndex) - 1);
                }
                else
                {
                    value = query.Substring(startIndex, i - startIndex);
                }

                if (urlencoded)
                {
                    this.Add(key != null ? Uri.UnescapeDataString(key) : null, Uri.UnescapeDataString(value));
                }
                else
                {
                    this.Add(key, value);
                }

                // The outer i++ steps past a final '&' without starting another segment, so "a=1&"
                // would otherwise give one pair; this adds the trailing (null,"") so the empty
                // last segment is kept.
                if ((i == (length - 1)) && (query[i] == '&'))
                {
                    this.Add(null, string.Empty);
                }
            }
        }
    }


}
