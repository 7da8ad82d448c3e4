using UnityEngine;

namespace EarthRotationGame
{
    /// <summary>
    /// This class is used to keep the track of points of player when he is playing this game
    /// </summary>
    public class GameScr : MonoBehaviour
    {
        // It means the score of user
        public static int score;
        // It means in which panel users are looking at
        public static int panel = 1;

        /// <summary>
        /// Function to reset score shall be called when user end the game. This function has no return value.
        /// </summary>
        public static void resetScore()
        {
            // Score, panel and Earth speed reset together. The panel returns to 1, its starting
            // value.
            score = 0;
            panel = 1;
            EarthRotationGameScene.resetSpeed();
        }
        /// <summary>
        /// Function to add game score shall be called when user answer correct answer. This function has no return value
        /// </summary>
        public static void addGamePoint()
        {
            score += 1;
            // A correct answer advances the panel and the Earth speed in the same step as the
            // score.
            panel += 1;
            EarthRotationGameScene.adjustSpeed();
        }

        /// <summary>
        /// Function to change the panel user looking.
        /// </summary>
        public static void nextPanel()
        {
            panel += 1;
        }
    }
}
