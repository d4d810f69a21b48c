using TorsaBex.Classes;

namespace TorsaBex
{
    /// <summary>
    /// App-wide state shared by the activities: the game manager and the chosen game type.
    /// </summary>
    internal static class Global
    {
        private static VelreniaGameManager gameManager;

        /// <summary>
        /// Created on first use; a test may replace it to start from clean data.
        /// </summary>
        public static VelreniaGameManager GameManager
        {
            get { return gameManager ?? (gameManager = new VelreniaGameManager()); }
            set { gameManager = value; }
        }

        public static GameType GameType { get; set; }
    }
}
