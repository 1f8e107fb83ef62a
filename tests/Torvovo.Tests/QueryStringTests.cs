/*
 * Tests HttpUtility.ParseQueryString and HttpValueCollection. Pairs are kept in order, a repeated
 * key gives several values, keys are looked up without regard to case, and writing back encodes
 * the values.
 */
using System;
using System.Collections;
using Torvovo.Service.Utilities;
using Xunit;

namespace Torvovo.Tests
{
    public class QueryStringTests
    {
        [Fact]
        public void Parses_pairs_in_order_looks_keys_up_ignoring_case_and_writes_them_back_encoded()
        {
            var query = HttpUtility.ParseQueryString("?a=1&B=x%20y&a=2");

            Assert.Equal(new[] { "a", "B", "a" }, new[] { query[0].Key, query[1].Key, query[2].Key });
            Assert.Equal("x y", query["b"]);
            Assert.Equal(new[] { "1", "2" }, query.GetValues("A"));
            Assert.True(query.ContainsKey("b"));
            // Writing back keeps each key's case and order, and the space becomes %20 again.
            Assert.Equal("a=1&B=x%20y&a=2", query.ToString());
        }

        [Fact]
        public void Segments_split_on_the_first_equals_and_keep_keyless_and_empty_parts()
        {
            var query = HttpUtility.ParseQueryString("a=1=2&b&&c=3&");

            Assert.Equal(5, query.Count);
            // Only the first "=" splits, a part with no "=" becomes a value with a null key, and
            // empty parts stay: "a=1=2&b&&c=3&" gives five entries.
            Assert.Equal(("a", "1=2"), (query[0].Key, query[0].Value));
            Assert.Equal(((string)null, "b"), (query[1].Key, query[1].Value));
            Assert.Equal(((string)null, ""), (query[2].Key, query[2].Value));
            Assert.Equal(((string)null, ""), (query[4].Key, query[4].Value));
            // The "=" inside a value is written as %3D, and a part with no key is written as its
            // bare value.
            Assert.Equal("a=1%3D2&b&&c=3&", query.ToString());
            // ToString(false) writes the values without encoding.
            Assert.Equal("a=1=2&c=3", new HttpValueCollection("a=1=2&c=3", false).ToString(false));
        }

        [Fact]
        public void Empty_and_null_queries_and_missing_keys()
        {
            Assert.Empty(HttpUtility.ParseQueryString("?"));
            Assert.Throws<ArgumentNullException>(() => HttpUtility.ParseQueryString(null));

            var query = HttpUtility.ParseQueryString("a=1&b=2");
            Assert.Empty(query.GetValues("c"));
            // For a missing key GetValues gives an empty result, but the indexer throws.
            Assert.Throws<InvalidOperationException>(() => query["c"]);
            query["B"] = "two words";
            // The Hashtable names keys to leave out, and "b" matches the stored "B".
            Assert.Equal("a=1", query.ToString(true, new Hashtable { { "b", null } }));
            // Setting through "B" replaced the single value of b, and the key is then written back
            // as "b".
            Assert.Equal("a=1&b=two%20words", query.ToString());
        }
    }
}
