/*
 * Stand-in for ValvoRa's ResourceStrings: the code hides its own strings behind
 * ResourceStrings.GetString(id). They are not decoded and no plain text stands in their place:
 * every id gives an empty string. What rests on them (device commands, file filters and
 * extensions, the language file's name, markers, designer texts) stays inert.
 */
namespace ValvoRa
{
    public static class ResourceStrings
    {
        public static string GetString(int id)
        {
            return string.Empty;
        }
    }
}
