namespace PelvoTor
{
	/// <summary>
	/// The mode of the projekt.
	/// </summary>
    public class Mode
    {  
		/// <summary>
		/// Describes if the project is useable to use.
		/// </summary>
        static public bool Demo => false;
	}
}
