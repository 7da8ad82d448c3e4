using UnityEngine;

namespace EarthRotationGame
{
    /// <summary>
    /// This class only responsible for movement of Earth, as this is a game, no orbit of the earth needed
    /// </summary>
    public class EarthRotationGameScene : MonoBehaviour
    {
        /// <summary>
        /// Shared multiplier on elapsed time, starting at 0. At 0 the Earth stands still until a
        /// point is scored. Changing it rescales all elapsed time, so the angle jumps rather than
        /// just speeding up.
        /// </summary>
        public static float speed;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            //position
            Matrix4x4 m = Matrix4x4.identity;
            //get the startTime
            //calculate the time difference from the beginning
            double timeDifference = ((System.Environment.TickCount) - GlobalParameter.GlobalParameters.startTime) * 0.001 * speed;

            //Earth spin angle
            float spin_angle = (float)((360 * timeDifference / GlobalParameter.GlobalParameters.synodicPeriod_earth));
            //Earth distance.
            float ear_dis = (float)GlobalParameter.GlobalParameters.distance_earth;


            //set angle of rotation
            m = MatrixMath.MatrixOperation.RotationZ(-3);
            m = MatrixMath.MatrixOperation.RotationY(-spin_angle) * m;
            
           
            // The translation comes last and is not rotated, so the position always stays at
            // (ear_dis,0,0). Only the tilt and spin change.
            m = MatrixMath.MatrixOperation.Translation(new Vector3(ear_dis, 0, 0)) * m;

            //position
            this.transform.localPosition = m.GetColumn(3);
            this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
            //scale: if this number is too big, earth will hugely cross screen and this will hurt users eyes.        
            float size = (float)(150 * GlobalParameter.GlobalParameters.radius_earth);
            this.transform.localScale = new Vector3(size, size, size);


        }
        /// <summary>
        /// This function is for earth rotation user controlling, it makes Earth rotate more quickly. This function shall be called when users score 1 point. 
        /// </summary>
        public static void adjustSpeed()
        {
            // Each point adds 36.5 to the time multiplier. After 2 points speed is 73, so the
            // Earth spins 73 times faster than real time.
            speed += 36.5f;
        }

        /// <summary>
        /// User reset points to 0. So we shall reset Earth rotation speed
        /// </summary>
        public static void resetSpeed()
        {
            speed = 0;
        }

    }

}
