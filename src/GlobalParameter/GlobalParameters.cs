namespace GlobalParameter
{
    /// <summary>
    /// The solar system's figures. One scene unit is 150,000 km: distances and radii are in those
    /// units, but for the moons' distances from Jupiter, which are in AU. Periods are in seconds;
    /// a synodic period is the body's solar day.
    /// </summary>
    public static class GlobalParameters
    {
        /// <summary>
        /// The clock's reading, in milliseconds, from which the scripts count elapsed time.
        /// </summary>
        public static int startTime = System.Environment.TickCount;

        public static bool shadowCastAndRecived = true;

        public static double orbitalPeriod_earth = 365.256363 * 86400;
        public static double orbitalPeriod_venus = 224.701 * 86400;
        public static double orbitalPeriod_jupiter = 4332.59 * 86400;
        public static double orbitalPeriod_Europa = 3.551181 * 86400;
        public static double orbitalPeriod_Callisto = 16.689018 * 86400;

        public static double synodicPeriod_sun = 27.2753 * 86400;
        public static double synodicPeriod_mercur = 175.942 * 86400;
        public static double synodicPeriod_venus = 116.75 * 86400;
        public static double synodicPeriod_earth = 86400;
        public static double synodicPeriod_moon = 29.530589 * 86400;
        public static double synodicPeriod_mars = 88775.244;
        public static double synodicPeriod_jupiter = 9.9259 * 3600;
        public static double synodicPeriod_saturn = 10.656 * 3600;
        public static double synodicPeriod_uran = 17.24 * 3600;
        public static double synodicPeriod_neptun = 16.11 * 3600;
        public static double synodicPeriod_pluto = 153.2820 * 3600;

        public static double distance_earth = 149597870.7 / 150000;
        public static double distance_venus = 108208000.0 / 150000;
        public static double distance_jupiter = 778570000.0 / 150000;
        public static double distance_moon = 384400.0 / 150000;
        public static double distance_Europa = 671034 / 149597870.7;
        public static double distance_Callisto = 1882709 / 149597870.7;

        public static double radius_earth = 6371.0 / 150000;
        public static double radius_earthAtmosphare = (6371.0 + 100) / 150000;
        public static double radius_venus = 6051.8 / 150000;
        public static double radius_Europa = 1560.8 / 150000;
        public static double radius_Callisto = 2410.3 / 150000;
    }
}
