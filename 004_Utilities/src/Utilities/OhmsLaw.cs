namespace Utilities
{
    public class OhmsLaw
    {
        public OhmsLaw()
        {
        
        }

        /// <summary>
        /// Resistance is V squared over W, e.g. 12 V at 6 W gives 24; zero power gives 0.
        /// </summary>
        public static double OhmsLaw_R_from_V_and_W(double V, double W)
        {
            double Resistance;

            if (W == 0.0)
               Resistance = 0.0;

            else
               Resistance = (V * V) / W;

            return Resistance;
        }
    
    } // end class Ohm's Law
}
