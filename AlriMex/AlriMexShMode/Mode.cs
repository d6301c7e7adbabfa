/*
 * Holds one static flag that starts true and is shared process-wide.
 */
namespace AlriMexShMode
{
    public class Mode
    {
        /// <summary>
        /// Not readonly, so any assignment changes it for every reader.
        /// </summary>
        public static bool Demo = true;

        public Mode ()
        {
        }
    }
}
