using System.Data.SqlClient;
using System.Windows;


namespace AlriMexFTBMode // AlriMexFTBMode
{
    public class Mode
    {

        /// <summary>
        /// Shared by all code in the process; true until something assigns it.
        /// </summary>
        public static bool Demo = true;
        public Mode()
        {
        }
    } // end Mode
} // end AlriMexFTBMode
