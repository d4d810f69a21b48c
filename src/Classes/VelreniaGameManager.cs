/*
 * Manages two XML files through FileManager. GameData.XML holds the game configuration as
 * VelreniaGameData. GameSave.XML holds the player state as VelreniaGameSave: the current hunt, the
 * current user and finished results. The constructor decides which game data to use, preferring
 * the valid source with the higher version, and CheckGameDataUpdate can later replace it from the
 * service. Each method that changes the save calls SaveGame right afterwards, so the file keeps up
 * with memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using TorsaBex.Classes.Utils;
using TorsaBex.Net;

namespace TorsaBex.Classes
{
    internal class VelreniaGameManager
    {
        /// <summary>
        /// Can stay null if GameData.XML cannot be read and no valid bundled data exists. The
        /// read-only properties below then return empty values.
        /// </summary>
        private VelreniaGameData gameData;
        private VelreniaGameSave gameSave;

        /// <summary>
        /// Any exception while reading the save becomes null.
        /// </summary>
        public ScavengerHunt CurrentScavengerHunt
        {
            get
            {
                try
                {
                    return gameSave.CurrentScavengerHunt;
                }
                catch
                { return null; }
            }
        }

        public User CurrentUser
        {
            get
            {
                try
                {
                    return gameSave.CurrentUser;
                }
                catch
                { return null; }
            }
            // Setting the user saves at once. ProcessScavengerHuntCompletion clears the user
            // through gameSave directly instead.
            set
            {
                gameSave.CurrentUser = value;
                SaveGame();
            }
        }

        /// <summary>
        /// This and the three accessors below return an empty string, or 0 for Version, when no
        /// game data was loaded.
        /// </summary>
        public string FacebookApplicationId { 
            get 
            { 
                if(gameData != null) 
                { 
                    return gameData.FacebookApplicationID; 
                }
                return string.Empty;
            } 
        }

        public string ServiceURL
        {
            get
            {
                if (gameData == null) return string.Empty;
                return gameData.GameServiceURL;
            }
        }

        public string ServicePublicKey
        {
            get
            {
                if (gameData == null) return string.Empty;
                return gameData.GameServicePublicKey;
            }
        }
        public float Version
        {
            get
            {
                if (gameData != null) return gameData.VersionNumber;
                else return 0.0f;
            }
        }

        /// <summary>
        /// Order matters: GameData.XML is created from bundled or demo data only if it is missing,
        /// then loaded. After that a valid bundled file with a higher version replaces the loaded
        /// one, or one that could not be read. If it were the other way round, an app update could
        /// never override older local data.
        /// </summary>
        public VelreniaGameManager()
        {
            // Read the game data bundled with the app 
            VelreniaGameData bundledGameData = FileManager.ReadBundledXMLFile<VelreniaGameData>("GameData.XML");

            // If we don't have any local game data, save the one bundled with the app if it's valid
            // Otherwise generate some demo data
            if (!FileManager.FindXMLFile("GameData.XML"))
            {
                if (bundledGameData != null && bundledGameData.IsValid)
                {
                    FileManager.WriteXMLFile<VelreniaGameData>("GameData.XML", bundledGameData);
                }
                else
                {
                    // Demo data is used only when there is neither a local file nor valid bundled
                    // data. Writing it out lets the read below find a file.
                    VelreniaGameData gameData = new VelreniaGameData();
                    gameData.GenerateDemoData();
                    FileManager.WriteXMLFile<VelreniaGameData>("GameData.XML", gameData);
                }
            }
            // Load the data from the file
            gameData = FileManager.ReadXMLFile<VelreniaGameData>("GameData.XML");            

            // Load the game save from the file and create an instance if it doesn't exist            
            gameSave = FileManager.ReadXMLFile<VelreniaGameSave>("GameSave.XML");
            if (gameSave == null) gameSave = new VelreniaGameSave();
            
            // If the bundled data is valid and newer, or the local data could not be read, save it
            if (bundledGameData != null && bundledGameData.IsValid && (gameData == null || gameData.VersionNumber < bundledGameData.VersionNumber))
            {
                // Example: with local version 1.0 and valid bundled 1.2, the bundled data replaces
                // the local data and is written out. At equal versions the local file is kept,
                // because the comparison is strict.
                gameData = bundledGameData;
                FileManager.WriteXMLFile<VelreniaGameData>("GameData.XML", gameData);
            }
        }

        /// <summary>
        /// Contacts the service only over a Wi-Fi or carrier data connection, and only when game
        /// data is loaded, using that data's URL and public key. GetSettings returns the response
        /// directly, so the caller waits for the round trip. Every exception, including a missing
        /// response or missing settings, is swallowed without logging and the current data stays.
        /// </summary>
        public void CheckGameDataUpdate(int contestID)
        {
            try
            {
                NetworkStatus networkStatus = NetworkManager.InternetConnectionStatus();
                if (networkStatus == NetworkStatus.ConnectedViaWiFiNetwork || networkStatus == NetworkStatus.ConnectedViaCarrierDataNetwork)
                {
                    if (gameData != null)
                    {
                        ServiceClient serviceClient = new ServiceClient(gameData.GameServiceURL, gameData.GameServicePublicKey);
                        SettingsRequest settingsRequest = new SettingsRequest(contestID);
                        SettingsResponse settingsResponse = serviceClient.GetSettings(settingsRequest);
                        ProcessGameDataUpdate(settingsResponse.Settings.GameData);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the user's birth date, email, names and postal code, and the hunt's completion
        /// date and points, into a new GameResult. A null argument adds nothing. Every branch
        /// except the both-null one sets ContestId to 2, and when both are null an untouched
        /// GameResult is returned.
        /// </summary>
        public static GameResult GenerateGameResult(User user, ScavengerHunt game)
        {
            GameResult gameResult = new GameResult();

            if (user == null & game == null) return gameResult;

            if (user == null) { 
                gameResult.DateCompleted = game.DateCompleted;
                gameResult.TotalPoints = game.TotalPoints;
                gameResult.ContestId = 2; 
                return gameResult; 
            }
            if (game == null) {
                gameResult.BirthDate = user.BirthDate;
                gameResult.Email = user.Email;
                gameResult.FirstName = user.FirstName;
                gameResult.LastName = user.LastName;
                gameResult.PostalCode = user.PostalCode;
                gameResult.ContestId = 2;
                return gameResult; 
            }

            gameResult.BirthDate = user.BirthDate;
            gameResult.Email = user.Email;
            gameResult.FirstName = user.FirstName;
            gameResult.LastName = user.LastName;
            gameResult.PostalCode = user.PostalCode;
            gameResult.DateCompleted = game.DateCompleted;
            gameResult.TotalPoints = game.TotalPoints;
            gameResult.ContestId = 2;
            return gameResult;
        }

        /// <summary>
        /// Replaces any hunt in progress with a new one from the game data and saves. If the game
        /// data returns null, the save is left with no current hunt. If gameData itself is null,
        /// the exception is logged and nothing changes.
        /// </summary>
        public void GenerateNewScavengerHunt()
        {
            try
            {
                gameSave.CurrentScavengerHunt = gameData.GenerateNewScavengerHunt();
                SaveGame();
            }
            catch (Exception ex)
            {
                Log.WriteLog("VelreniaGameManager.GenerateNewScavengerHunt Error: " + ex.Message);
            }
        }

        public void ClearResults()
        {
            gameSave.GameResults.Clear();
            SaveGame();
        }

        public void ClearScavengerHunt()
        {
            gameSave.CurrentScavengerHunt = null;
            SaveGame();
        }

        /// <summary>
        /// Acts only when there is a user and a completed hunt. The result is built before the hunt
        /// and user are cleared, because both getters read from the save. All three changes are
        /// then saved in one write, where using the CurrentUser setter would save a second time.
        /// </summary>
        public void ProcessScavengerHuntCompletion()
        {
            try
            {
                if (CurrentUser == null) return;
                if (CurrentScavengerHunt == null || !CurrentScavengerHunt.IsScavengerHuntCompleted) return;

                gameSave.GameResults.Add(GenerateGameResult(CurrentUser, CurrentScavengerHunt));
                gameSave.CurrentScavengerHunt = null;
                gameSave.CurrentUser = null;
                SaveGame();
            }
            catch (Exception ex)
            {
                Log.WriteLog("VelreniaGameManager.ProcessScavengerHuntCompletion Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns FileManager's result, or false after logging an exception. The callers in this
        /// class ignore the returned value.
        /// </summary>
        public bool SaveGame()
        {
            try
            {
                return FileManager.WriteXMLFile("GameSave.XML", gameSave);
            }
            catch (Exception ex)
            {
                Log.WriteLog("VelreniaGameManager.SaveGame Error: " + ex.Message);
                return false;
            }
        } 

        /// <summary>
        /// Decrypts the service payload into VelreniaGameData and accepts it only if it is valid
        /// and its version is strictly higher. Example: with local version 2.0, a payload at 2.0 is
        /// ignored, while one at 2.1 replaces the data both in memory and in GameData.XML. An empty
        /// payload returns at once, and errors are logged.
        /// </summary>
        private void ProcessGameDataUpdate(string gamedata)
        {
            try
            {
                if (string.IsNullOrEmpty(gamedata)) return;

                VelreniaGameData result = FileManager.DecryptXMLData<VelreniaGameData>(gamedata);
                if (result != null && result.IsValid && result.VersionNumber > gameData.VersionNumber)
                {
                    gameData = result;
                    FileManager.WriteXMLFile<VelreniaGameData>("GameData.XML", gameData);
                    Log.WriteLog("VelreniaGameManager.ProcessGameDataUpdate: Game Data and Settings Updated.");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("VelreniaGameManager.ProcessGameDataUpdate Error: " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Holds the player state for XML. Fields that are null or empty are left out when writing and
    /// keep their defaults when read back.
    /// </summary>
    internal class VelreniaGameSave : IXmlSerializable
    {
        private List<GameResult> gameResults = new List<GameResult>();
        private ScavengerHunt currentScavengerHunt;
        private User currentUser;

        public ScavengerHunt CurrentScavengerHunt
        {
            get { return currentScavengerHunt; }
            set { currentScavengerHunt = value; }
        }

        public User CurrentUser
        {
            get { return currentUser; }
            set { currentUser = value; }
        }

        /// <summary>
        /// Returns the list this object owns, with no setter. Callers change the results by editing
        /// the list itself, as ClearResults does.
        /// </summary>
        public List<GameResult> GameResults
        {
            get { return gameResults; }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Uses the same tolerant read loop as VelreniaGameData. Results are appended, so it should
        /// be read into a fresh instance.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.IsEmptyElement) { reader.Read(); return; }
            String objectName = reader.Name;
            reader.Read();
            while (true)
            {
                switch (reader.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        try
                        {
                            if (reader.Name.Equals("GameResults"))
                                ReadXml_GameResults(reader);
                            else if (reader.Name.Equals("CurrentScavengerHunt"))
                            {
                                currentScavengerHunt = new ScavengerHunt();
                                currentScavengerHunt.ReadXml(reader);
                            }
                            else if (reader.Name.Equals("CurrentUser"))
                            {
                                currentUser = new User();
                                currentUser.ReadXml(reader);
                            }
                            else reader.ReadElementContentAsString();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("VelreniaGameSave.ReadXml Error: " + ex.Message);
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        if (reader.Name.Equals(objectName))
                        {
                            reader.ReadEndElement();
                            return;
                        }
                        else
                        {
                            reader.ReadEndElement();
                        }
                        break;
                    default:
                        if (!reader.Read()) return;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the hunt, user and results in that order, under wrapper elements named as ReadXml
        /// expects. The file's root element is left to the caller.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            if (currentScavengerHunt != null)
            {
                writer.WriteStartElement("CurrentScavengerHunt");
                currentScavengerHunt.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (currentUser != null)
            {
                writer.WriteStartElement("CurrentUser");
                currentUser.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (gameResults != null && gameResults.Count > 0)
            {                
                writer.WriteStartElement("GameResults");
                foreach(GameResult gameResult in gameResults)
                {
                    writer.WriteStartElement("GameResult");
                    gameResult.WriteXml(writer);
                    writer.WriteEndElement();
                }               
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Appends each GameResult child to the existing list and logs failures one element at a
        /// time. Returns after consuming the closing GameResults tag, so the outer loop resumes on
        /// the next sibling.
        /// </summary>
        private void ReadXml_GameResults(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            reader.Read();
            while (true)
            {
                switch (reader.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        try
                        {
                            if (reader.Name.Equals("GameResult"))
                            {
                                GameResult result = new GameResult();
                                result.ReadXml(reader);
                                gameResults.Add(result);
                            }
                            else reader.ReadElementContentAsString();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("VelreniaGameSave.ReadXml_GameResults Error: " + ex.Message);
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        if (reader.Name.Equals("GameResults"))
                        {
                            reader.ReadEndElement();
                            return;
                        }
                        else
                        {
                            reader.ReadEndElement();
                        }
                        break;
                    default:
                        if (!reader.Read()) return;
                        break;
                }
            }
        }
    }
}
