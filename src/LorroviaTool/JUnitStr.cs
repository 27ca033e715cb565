/*
 * Numbers as the user interface shows them, and the caption of the length unit.
 */
namespace LorroviaTool
{
    public static class JUnitStr
    {
        public static string StrUnitLen = "mm";

        public static string GetStr(double d, int nDot)
        {
            return d.ToString("F" + nDot.ToString());
        }

        public static string Str(double d)
        {
            return GetStr(d, 3);
        }
    }
}
