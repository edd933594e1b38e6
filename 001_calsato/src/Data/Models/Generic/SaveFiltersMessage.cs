namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// Sent ("DisableBackOnFilters") while the filter page stores the checked filters.
    /// </summary>
    public class SaveFiltersMessage
    {
    }
}
