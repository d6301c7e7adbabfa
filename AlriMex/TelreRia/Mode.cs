/*
 * Holds one static flag, Demo, which starts out true and is shared by all callers.
 */
namespace TelreRia
{
    public class Mode
    {
        /// <summary>
        /// The field is public and not readonly, so any code can change it at runtime.
        /// </summary>
        public static bool Demo = true;
    }

}
