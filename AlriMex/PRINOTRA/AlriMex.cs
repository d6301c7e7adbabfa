/*
 * Runs a Windows Forms message loop until the SplashImg form closes.
 */
using System;
using System.Windows.Forms;

namespace PRINOTRA
{
	public class AlriMex
	{
		[STAThread]
		public static void Main()
		{
			Application.Run( new SplashImg() );
		}
	}
}
