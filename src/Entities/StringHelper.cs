/*
 * Joins only the non-null, non-empty strings with the separator. For example, Join(", ", "A",
 * null, "", "B") gives "A, B"; all-empty input gives an empty string.
 */
namespace Zalbevia.Rave.Entities
{
    public static class StringHelper
    {
        public static string Join(string separator, params string[] args)
        {
            var joinedString = string.Empty;
            foreach (var s in args)
            {
                if (string.IsNullOrEmpty(s)) continue;
                if (!string.IsNullOrEmpty(joinedString)) joinedString += separator;
                joinedString += s;
            }
            return joinedString;
        }
    }
}
