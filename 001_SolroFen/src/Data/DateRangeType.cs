/*
 * Date range choices; NotSpecified is zero, so it is the default value.
 */
namespace SolroFen.Data
{
    public enum DateRangeType
    {
        NotSpecified,
        WithinLastHour,
        WithinLastDay,
        WithinLastWeek,
        PastMonth,
        Custom
    }
}
