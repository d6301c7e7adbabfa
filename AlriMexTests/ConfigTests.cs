/*
 * Covers keyboard handling and the saved configuration. Config's private controls are reached by
 * reflection, the settings are saved, and then new input forms, a new Config and the splash screen
 * must all read them back. The finally block deletes Config.xml so that later tests start from the
 * default settings again.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PRINOTRA;
using Xunit;

namespace AlriMexTests
{
	public class ConfigTests : ProgramTest
	{
		private static T Field<T>(object o, string name)
		{
			// Reads a private instance field by its name, for controls that the forms do not
			// expose.
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		[Fact]
		public void CtrlCInATextBoxOpensNoConfig()
		{
			NewProjectFormWG form = AirHeaterTests.Fill("MKS", "80000", "400", "70000", "30", "200", "Keys");
			// 0x100 is the Windows key-down message; with Ctrl+C in its word parameter, the title
			// box must handle it without opening any dialog.
			Message key = Message.Create(form.TbTitle.Handle, 0x100, (System.IntPtr)(int)(Keys.Control | Keys.C), System.IntPtr.Zero);
			Assert.Empty(Harness.Run(() => form.TbTitle.PreProcessMessage(ref key)));
		}

		[Fact]
		public void SavedUnitsOpenTheNextInputFormsAndTheTipStaysOff()
		{
			try
			{
				Config cfg = new Config();
				Field<RadioButton>(cfg, "RbtFPS").Checked = true;
				Field<CheckBox>(cfg, "ChkTipOfTheDay").Checked = false;
				Assert.Contains("Default Units are reset to FPS\nTip of the Day is DISABLED", Assert.Single(Harness.Run(() => cfg.BtSave_Click(null, null))));

				NewProjectFormWG form = new NewProjectFormWG();
				Assert.Equal("FPS", form.CbUnits.Text);
				// The handler cancels the Config dialog and returns true, so Harness leaves that
				// dialog's result alone; Run clears OnDialog afterwards.
				Harness.OnDialog = f => { (f as Config)?.BtCancel_Click(null, null); return f is Config; };
				Harness.Run(() => form.Config_Clicked(null, null));
				Assert.Equal("FPS", form.CbUnits.Text);
				Assert.Equal("FPS", new NewProjectForm().CbUnits.Text);
				Config again = new Config();
				Assert.True(Field<RadioButton>(again, "RbtFPS").Checked);
				Assert.False(Field<CheckBox>(again, "ChkTipOfTheDay").Checked);
				// GetUninitializedObject builds a SplashImg without running its constructor, so
				// only the private status read runs.
				Assert.False((bool)typeof(SplashImg).GetMethod("GetTipOfTheDayStatus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(SplashImg)), null));
			}
			finally
			{
				File.Delete(Harness.DataFile("Config.xml"));
			}
		}
	}
}
