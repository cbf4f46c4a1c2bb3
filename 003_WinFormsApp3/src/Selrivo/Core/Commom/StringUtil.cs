namespace Selrivo.Core.Commom
{
    public static class StringUtil
    {
        /// <summary>
        /// True when every character is a digit, so an empty text is true.
        /// </summary>
        public static bool IsOnlyNumbers(string text)
        {
            return text.All(char.IsDigit);
        }
    }
}
