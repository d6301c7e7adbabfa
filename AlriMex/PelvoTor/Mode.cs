namespace PelvoTor
{
	/// <summary>
	/// The mode of the project.
	/// </summary>
    public class Mode
    {  
		/// <summary>
		/// Tells whether the project is usable.
		/// </summary>
        static public bool Demo => false;
	}
}
