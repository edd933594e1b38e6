namespace calsato.Utility
{
    /// <summary>
    /// Reads ids out of field values of type T.
    /// </summary>
    public static class FieldValueParser<T>
    {
        /// <summary>
        /// The number the value holds; false, and 0, when it holds none.
        /// </summary>
        public static bool TryParseId(string value, out int id)
        {
            return int.TryParse(value, out id);
        }
    }
}
