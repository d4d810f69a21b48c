 
namespace TorsaBex
{
    //Game states that the player can be in
    internal enum GameType
    {
        /// <summary>
        /// None is value zero, so an unset GameType field reads as None.
        /// </summary>
        None,
        GameAndSweepstakes,
        SweepstakesOnly,
        GameOnly
    }  
}
