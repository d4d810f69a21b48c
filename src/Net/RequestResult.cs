/*
 * Outcomes of a network request; an uninitialized value reads as Success.
 */
namespace TorsaBex.Net
{
    public enum RequestResult
    {
        Success,
        Error,
        Duplicate,
        ContestUnavailable,
        NoInternet,
        UpToDate
    }
}
