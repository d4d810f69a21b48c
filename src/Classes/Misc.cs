/*
 * Task and Facebook request kinds; zero-valued defaults are Unknown and None.
 */
namespace TorsaBex.Classes
{
    public enum TaskType
    {
        Unknown,
        TriviaQuestion,
        PhotoShare,
    }

    internal enum FacebookRequestType
    {
        None,
        GetUserInfo,
        UploadPhoto
    }
}
