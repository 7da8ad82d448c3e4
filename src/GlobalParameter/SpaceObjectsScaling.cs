namespace GlobalParameter
{
    /// <summary>
    /// The scales that the movement scripts read. The circle gestures step planetScale2 and
    /// timeSpeedUp2 and the intro sliders set IntroObjectsScaling: each is the same value as the
    /// one read, so what they set is what the scene shows.
    /// </summary>
    public static class SpaceObjectsScaling
    {
        public static double spaceObjectScale = 100;

        /// <summary>
        /// Times faster than real time; it starts at 365.
        /// </summary>
        public static double timeSpeedUp
        {
            get { return IntroObjectsScaling.timeSpeedUp; }
            set { IntroObjectsScaling.timeSpeedUp = value; }
        }

        public static double timeSpeedUp2
        {
            get { return timeSpeedUp; }
            set { timeSpeedUp = value; }
        }

        public static double planetScale = 2;

        public static double planetScale2
        {
            get { return planetScale; }
            set { planetScale = value; }
        }
    }
}
