using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AlriMexTests
{
	/// <summary>
	/// Tests of the program's forms install its files first.
	/// </summary>
	public abstract class ProgramTest
	{
		protected ProgramTest()
		{
			Harness.Install();
		}
	}

	/// <summary>
	/// The program reads its files from Application.StartupPath, which under the test host is the
	/// host's folder: the files built beside AlriMex.exe are installed there. Modal dialogs that
	/// the code under test opens are answered from a timer, and their texts kept.
	/// </summary>
	public static class Harness
	{
		public static readonly string Dir = Application.StartupPath;
		public static readonly List<string> Dialogs = new List<string>();
		public static Func<Form, bool> OnDialog;
		public static DialogResult Answer = DialogResult.OK;

		static Harness()
		{
			foreach (string name in new[] { "GasData.xml", "FinData.xml", "GillData.xml", "Fuel.xml", "Tipoftheday.xml", "icon1.ico" })
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(Dir, name), true);
			Directory.CreateDirectory(Path.Combine(Dir, "xml"));
			File.Delete(Path.Combine(Dir, "Config.xml"));
		}

		/// <summary>
		/// Runs the action with the dialog answerer on; returns the texts of the dialogs shown.
		/// </summary>
		public static List<string> Run(Action action)
		{
			Dialogs.Clear();
			// Takes up a quit message that an earlier Application.Exit left for this thread.
			Application.DoEvents();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
				{
					// Mono draws a message box's text itself, from this field.
					var message = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
					Dialogs.Add(f.Text + ": " + (message != null ? message.GetValue(f) : string.Join(" ", Texts(f))));
					if (OnDialog == null || !OnDialog(f))
						f.DialogResult = Answer;
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); OnDialog = null; Answer = DialogResult.OK; }
			return Dialogs;
		}

		private static IEnumerable<string> Texts(Control c)
		{
			foreach (Control child in c.Controls)
			{
				yield return child.Text;
				foreach (string s in Texts(child)) yield return s;
			}
		}

		public static void Install()
		{
		}

		public static string DataFile(string name)
		{
			return Path.Combine(Dir, name);
		}
	}
}
