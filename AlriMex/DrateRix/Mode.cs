/*
 * Exposes a static Demo flag whose getter always returns true.
 */
namespace DrateRix
{
    public class Mode
    {
        public static bool Demo
        {
            get { return true; }
        }
        public Mode()
        {
        }
    }
}
