/*
 * Parses a URL query string into an HttpValueCollection, with the value treated as URL-encoded.
 */
using System;

namespace Torvovo.Service.Utilities
{
    public sealed class HttpUtility
          {
            public static HttpValueCollection ParseQueryString(String query)
            {
                if (query == null) throw new ArgumentNullException("query");
                // Only a single leading '?' is stripped, and an empty string skips the check.
                if ((query.Length > 0) && (query[0] == '?')) query = query.Substring(1);
                return new HttpValueCollection(query, urlencoded: true);
            }
        }
}
