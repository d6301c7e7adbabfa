namespace FenneRo
{
    public class Mode
    {
        /// <summary>
        /// Starts true, so the demo mode applies until something assigns false.
        /// </summary>
        public static bool Demo = true;
    }
}
