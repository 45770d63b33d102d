using System; 

namespace ZENDALOR 
{ 
    public class AzimuthalProjection : IProjection 
    { 
        #region IProjection Members 

        /// <summary>        
        /// Перевод географических координат в азимутальную проекцию (по сфере)        
        /// </summary>        
        /// <param name="latitude">Широта в градусах</param>        
        /// <param name="longitude">Долгота в градусах</param>        
        /// <param name="x">Координата по оси абсцисс в км</param>        
        /// <param name="y">Координата по оси ординат в км</param>        
        public void FromGeographical(double latitude, double longitude, out double x, out double y) 
        { 
            // The distance from the pole along the sphere, with 6367.5585 km as the radius. For
            // example, latitude 60 gives 6367.5585 × π/6 ≈ 3334 km, and latitude 90 gives 0.
            // Latitudes south of the equator give more than a quarter circumference.
            double r = 6367.5585 * (Math.PI / 2 - (latitude * Math.PI / 180)); 
            // The minus sign puts longitude 0 on the negative x axis.
            x = -r * Math.Cos(longitude * Math.PI / 180); 
            // Longitude 90 lands on the negative y axis.
            y = -r * Math.Sin(longitude * Math.PI / 180); 
        } 

        /// <summary>        
        /// Обратный перевод: значения передаются без пересчёта        
        /// </summary> 
        /// <param name="x">Координата по оси абсцисс</param>        
        /// <param name="y">Координата по оси ординат</param>        
        /// <param name="latitude">Широта</param>        
        /// <param name="longitude">Долгота</param> 
        public void ToGeographical(double x, double y, out double latitude, out double longitude) 
        { 
            // x goes to longitude and y to latitude unchanged, so feeding FromGeographical output
            // back does not return the original degrees.
            longitude = x; 
            latitude = y; 
        } 

        #endregion 
        #region IProjection Members 

        /// <summary>        
        /// Название проекции        
        /// </summary> 
        public string Name 
        { 
            get { return "Азимутальная проекция"; } 
        } 


        /// <summary>        
        /// Тип проекции        
        /// </summary> 
        /// <seealso cref="ProjectionType"/> 
        public ProjectionType Type 
        { 
            get { return ProjectionType.Azimuthal; } 
        } 
        #endregion 
    } 
} 
