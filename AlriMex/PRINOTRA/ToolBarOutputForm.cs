/*
 * Builds a flat icon toolbar on either of two form types and turns each button click into a click
 * on the matching menu item of that form. Each constructor passes its form to the matching Run
 * overload. Run loads an image strip from the "Icons" resource, attaches a new toolbar to the
 * form, and adds nine command buttons and two separators. Each command button keeps its menu item
 * in Tag, and the one shared click handler reads that Tag and calls PerformClick, so the toolbar
 * and the menu run the same handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace PRINOTRA {
	public class ToolBarOutputForm {
		/// <summary>
		/// Stays null until Run has run. Each Run call replaces it and the button fields below with
		/// new instances.
		/// </summary>
		public ToolBar tbar;
		public ToolBarButton tbbNew, tbbOpen, tbbSave, tbbPrint, tbbView;
		public ToolBarButton tbbAdd, tbbTip, tbbHelp, tbbExit;
		public ToolBarButton tbbSeparator1, tbbSeparator;

 		/// <summary>
 		/// Run is called here, so the toolbar is already on the form when the constructor returns.
 		/// </summary>
 		public ToolBarOutputForm (OutputForm opf) {
			System.Console.WriteLine("*********  tb op ***************");
			Run(opf);
 		}

		public ToolBarOutputForm (OutputFormWG opfwg) {
			System.Console.WriteLine("*********  tb op ***************");
			Run(opfwg);
 		}

		public void Run (OutputForm form) {
			// The "BM" entry must exist in the "Icons" resource and hold an Image. Otherwise
			// building the Bitmap fails and no toolbar is created.
			ResourceManager rm = new ResourceManager("Icons", Assembly.GetExecutingAssembly());
			Bitmap bmp = new Bitmap((Image)rm.GetObject("BM"));
			ImageList iml = new ImageList();
			// AddStrip cuts the bitmap into tiles of the list's ImageSize. The command buttons use
			// tiles 0 to 8, so the strip must hold at least nine.
			iml.Images.AddStrip(bmp);
			// White pixels in the strip are drawn transparent, so the toolbar background shows
			// through the icons.
			iml.TransparentColor = Color.White;
			tbar = new ToolBar();
			// Setting Parent adds the toolbar to the form's controls, which makes it appear on the
			// form.
			tbar.Parent = form;
			tbar.ImageList = iml;
			tbar.ShowToolTips = true;
			tbar.Appearance = ToolBarAppearance.Flat;
			// A single handler serves every button and tells them apart only by the clicked
			// button's Tag.
			tbar.ButtonClick += new ToolBarButtonClickEventHandler(ToolBarOnClick);

			tbbNew       = new ToolBarButton();
			tbbNew.ImageIndex = 0;
			tbbNew.ToolTipText = "New Project";
			// ToolBarOnClick casts this Tag back to MenuItem, so each clickable button needs a
			// MenuItem here.
			tbbNew.Tag = (System.Windows.Forms.MenuItem)form.miNewProject;

			// Buttons appear in the order they are added, not in ImageIndex order.
			tbar.Buttons.Add(tbbNew);

			tbbOpen       = new ToolBarButton();
			tbbOpen.ImageIndex = 1;
			tbbOpen.ToolTipText = "Open Project";
			tbbOpen.Tag = (System.Windows.Forms.MenuItem)form.miOpenProject ; 
			tbar.Buttons.Add(tbbOpen);

			tbbSave       = new ToolBarButton();
			tbbSave.ImageIndex = 2;
			tbbSave.ToolTipText = "Save";
			tbbSave.Tag = (System.Windows.Forms.MenuItem)form.miSave; 
			tbar.Buttons.Add(tbbSave);

			tbbPrint       = new ToolBarButton();
			tbbPrint.ImageIndex = 3;
			tbbPrint.ToolTipText = "Print";
			tbbPrint.Tag = (System.Windows.Forms.MenuItem)form.miPrint; 
			tbar.Buttons.Add(tbbPrint);

			// This separator divides New, Open, Save and Print from the remaining commands.
			tbbSeparator =  new ToolBarButton();   
			tbbSeparator.ImageIndex = 9;
			tbbSeparator.Style = ToolBarButtonStyle.Separator ;
			tbar.Buttons.Add(tbbSeparator); 

			tbbView       = new ToolBarButton();
			tbbView.ImageIndex = 4;
			tbbView.ToolTipText = "View Design Reports";
			tbbView.Tag = (System.Windows.Forms.MenuItem)form.miViewDesignReports; 
			tbar.Buttons.Add(tbbView);

			tbbAdd        = new ToolBarButton();
			tbbAdd.ImageIndex = 5;
			tbbAdd.ToolTipText="Add Fuel";
			tbbAdd.Tag = (System.Windows.Forms.MenuItem)form.miAddFuel; 
			tbar.Buttons.Add(tbbAdd);

			tbbTip        = new ToolBarButton();
			tbbTip.ImageIndex = 6;
			tbbTip.ToolTipText = "Tip of the Day";
			tbbTip.Tag = (System.Windows.Forms.MenuItem)form.miTipOfTheDay; 
			tbar.Buttons.Add(tbbTip);

			tbbHelp       = new ToolBarButton();
			tbbHelp.ImageIndex = 7;
			tbbHelp.ToolTipText = "Help";
			tbbHelp.Tag = (System.Windows.Forms.MenuItem)form.miHelp; 
			tbar.Buttons.Add(tbbHelp);

			tbbExit       = new ToolBarButton();
			tbbExit.ImageIndex = 8;
			tbbExit.ToolTipText = "Exit";
			tbbExit.Tag = (System.Windows.Forms.MenuItem)form.miExit; 
			tbar.Buttons.Add(tbbExit);

			// This trailing separator sits after Exit at the right end of the buttons.
			tbbSeparator1 =  new ToolBarButton();   
			tbbSeparator1.ImageIndex = 10;

			tbbSeparator1.Style = ToolBarButtonStyle.Separator ;
			tbar.Buttons.Add(tbbSeparator1); 

			// This output only writes the two menu items to the console for diagnostics.
			Console.WriteLine("form.menu1=" + form.miNewProject);
			Console.WriteLine("form.menu1=" + form.miOpenProject);

 		}


		/// <summary>
		/// For example, clicking the Open button gives tbb = tbbOpen. Its Tag is
		/// form.miOpenProject, and PerformClick raises that item's Click event, so the form's menu
		/// handler does the work.
		/// </summary>
		private void ToolBarOnClick(object obj,ToolBarButtonClickEventArgs tbbcea) {
			ToolBarButton tbb = tbbcea.Button;
			MenuItem mi = (MenuItem)(tbb.Tag);
			mi.PerformClick();
		}




		/// <summary>
		/// Mirrors Run(OutputForm) line for line, for OutputFormWG. A change to buttons, images or
		/// tags has to be made in both overloads, or the two toolbars will differ.
		/// </summary>
		public void Run (OutputFormWG form) {
			ResourceManager rm = new ResourceManager("Icons", Assembly.GetExecutingAssembly());
			Bitmap bmp = new Bitmap((Image)rm.GetObject("BM"));
 
			ImageList iml = new ImageList();

			iml.Images.AddStrip(bmp);

			iml.TransparentColor = Color.White;
			tbar = new ToolBar();
			tbar.Parent = form;
			tbar.ImageList = iml;
			tbar.ShowToolTips = true;
			tbar.Appearance = ToolBarAppearance.Flat;
			tbar.ButtonClick += new ToolBarButtonClickEventHandler(ToolBarOnClick);

			tbbNew       = new ToolBarButton();
			tbbNew.ImageIndex = 0;
			tbbNew.ToolTipText = "New Project";
			tbbNew.Tag = (System.Windows.Forms.MenuItem)form.miNewProject;
			tbar.Buttons.Add(tbbNew);

			tbbOpen       = new ToolBarButton();
			tbbOpen.ImageIndex = 1;
			tbbOpen.ToolTipText = "Open Project";
			tbbOpen.Tag = (System.Windows.Forms.MenuItem)form.miOpenProject ; 
			tbar.Buttons.Add(tbbOpen);

			tbbSave       = new ToolBarButton();
			tbbSave.ImageIndex = 2;
			tbbSave.ToolTipText = "Save";
			tbbSave.Tag = (System.Windows.Forms.MenuItem)form.miSave; 
			tbar.Buttons.Add(tbbSave);

			tbbPrint       = new ToolBarButton();
			tbbPrint.ImageIndex = 3;
			tbbPrint.ToolTipText = "Print";
			tbbPrint.Tag = (System.Windows.Forms.MenuItem)form.miPrint; 
			tbar.Buttons.Add(tbbPrint);

			tbbSeparator =  new ToolBarButton();   
			tbbSeparator.ImageIndex = 9;
			tbbSeparator.Style = ToolBarButtonStyle.Separator ;
			tbar.Buttons.Add(tbbSeparator); 

			tbbView       = new ToolBarButton();
			tbbView.ImageIndex = 4;
			tbbView.ToolTipText = "View Design Reports";
			tbbView.Tag = (System.Windows.Forms.MenuItem)form.miViewDesignReports; 
			tbar.Buttons.Add(tbbView);

			tbbAdd        = new ToolBarButton();
			tbbAdd.ImageIndex = 5;
			tbbAdd.ToolTipText="Add Fuel";
			tbbAdd.Tag = (System.Windows.Forms.MenuItem)form.miAddFuel; 
			tbar.Buttons.Add(tbbAdd);

			tbbTip        = new ToolBarButton();
			tbbTip.ImageIndex = 6;
			tbbTip.ToolTipText = "Tip of the Day";
			tbbTip.Tag = (System.Windows.Forms.MenuItem)form.miTipOfTheDay; 
			tbar.Buttons.Add(tbbTip);

			tbbHelp       = new ToolBarButton();
			tbbHelp.ImageIndex = 7;
			tbbHelp.ToolTipText = "Help";
			tbbHelp.Tag = (System.Windows.Forms.MenuItem)form.miHelp; 
			tbar.Buttons.Add(tbbHelp);

			tbbExit       = new ToolBarButton();
			tbbExit.ImageIndex = 8;
			tbbExit.ToolTipText = "Exit";
			tbbExit.Tag = (System.Windows.Forms.MenuItem)form.miExit; 
			tbar.Buttons.Add(tbbExit);

			tbbSeparator1 =  new ToolBarButton();   
			tbbSeparator1.ImageIndex = 10;

			tbbSeparator1.Style = ToolBarButtonStyle.Separator ;
			// Like the first overload, this ends with a separator after Exit.
			tbar.Buttons.Add(tbbSeparator1); 

			Console.WriteLine("form.menu1=" + form.miNewProject);
			Console.WriteLine("form.menu1=" + form.miOpenProject);

		}
	}
}
