/*
 * Pairs a GetValueFrom setting with an integer value.
 */
using Proto;

namespace Layout.LayoutElements
{
    [System.Obsolete]
    public class ValueSourceOf
    {
        public GetValueFrom ValueForm;
        public int Value;

        /// <summary>
        /// Prints the setting, one space, then the number.
        /// </summary>
        public override string ToString() => $"{ValueForm} {Value}";
    }
}
