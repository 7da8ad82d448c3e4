using UnityEngine;

namespace GlobalParameter
{
    public class IntroObjectsScaling : MonoBehaviour
    {

        public static double spaceObjectScale = 100;

        /// <summary>
        /// Simulation speed factor, 365 means we are running in 365X speed.
        /// </summary>
        public static double timeSpeedUp = 365;
        public float planetScale;

        /// <summary>
        /// The new factor is stored in a static field, so every reader of
        /// IntroObjectsScaling.timeSpeedUp sees it.
        /// </summary>
        public void adjustSpeed(float newSpeed)
        {
            timeSpeedUp = newSpeed;
        }

        public void adjudtPlanetSize(float size)
        {
            planetScale = size;
            SpaceObjectsScaling.planetScale = size;
        }
    }
}
