/*
 * Returns the distance in metres between two points given as longitude then latitude in degrees.
 * It takes the haversine central angle and scales it by the ellipsoid's radius of curvature along
 * the path's azimuth at the mean latitude.
 */
using System;

namespace Museum.Helpers
{
    public class Distance
    {
        public static double GetToDistance(double startLongitude, double startLatitude, double endLongitude, double endLatitude)
        {
            const double DEGREES_TO_RADIANS = 0.017453292519943295; //具体解释：http://baike.baidu.com/view/2895156.htm
            const double R = 6378137.0; //单位M， 取的是地球椭球模型。在GPS系统的WGS84坐标系中，a=6378137, f=1/298.257223563
            const double E = 0.00669437999014;// E为 第一偏心率的平方。 e^2 = (a^2-b^2)/a^2 ,具体解释：http://wenku.baidu.com/view/f2d384d7b9f67c1cfad6195f312b3169a451ea53.html

            double dx = (startLongitude - endLongitude) * DEGREES_TO_RADIANS;
            double dy = (startLatitude - endLatitude) * DEGREES_TO_RADIANS;
            double ave_lat = (startLatitude + endLatitude) / 2 * DEGREES_TO_RADIANS; //纬度（弧度）
            double temp = 1 - E * Math.Pow(Math.Sin(ave_lat), 2);
            // M and N are the meridian and prime vertical curvature radii at the mean latitude.
            double meridianCircle = R * (1 - E) / Math.Pow(temp, 1.5); //子午圈曲率半径
            double primeVerticalCircle = R / Math.Sqrt(1 - E * Math.Pow(Math.Sin(ave_lat), 2)); //卯酉圈曲率半径
            double distance = Math.Sqrt(Math.Pow(Math.Sin(dy / 2), 2) + Math.Cos(endLatitude * DEGREES_TO_RADIANS) * Math.Cos(startLatitude * DEGREES_TO_RADIANS) * Math.Pow(Math.Sin(dx / 2), 2));
            distance = 2 * Math.Asin(distance);
            // Identical points give an angle of 0, and returning here avoids the division by
            // Sin(0) below.
            if (distance == 0)
            {
                return 0;
            }
            double azimuth = Math.Cos(endLatitude * DEGREES_TO_RADIANS) * Math.Sin(dx) / Math.Sin(distance);
            // Asin yields only -90 to 90 degrees, but the sign drops out because the azimuth is
            // only used squared.
            azimuth = Math.Asin(azimuth);
            // Euler's formula gives R1 = N·M / (M·sin²α + N·cos²α), so R1 equals N due east (α =
            // 90°) and M due north (α = 0).
            double R1 = primeVerticalCircle * meridianCircle / (meridianCircle * Math.Pow(Math.Sin(azimuth), 2) + primeVerticalCircle * Math.Pow(Math.Cos(azimuth), 2));
            distance = distance * R1;
            return distance;
        }
    }
}
