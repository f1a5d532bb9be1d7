/*
 * Turns a nullable int into a plain one, with null becoming 0.
 */
namespace JALNOREL.Common.Extension
{
    public static class IntExtensions
    {
        /// <summary>The value, 0 when null.</summary>
        public static int ToInt(this int? value)
        {
            return value ?? 0;
        }
    }
}
