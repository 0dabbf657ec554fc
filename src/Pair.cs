namespace MyMavCaliTool
{
    public class Pair<T1, T2>
    {
        public Pair(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; set; }
        public T2 Item2 { get; set; }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// string.Split(string), which net48 lacks.
        /// </summary>
        public static string[] Split(this string text, string separator)
        {
            return text.Split(new[] { separator }, System.StringSplitOptions.None);
        }
    }
}
