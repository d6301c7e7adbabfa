/*
 * Builds a flat toolbar on one of two form types and forwards each button click to a menu item of
 * that form. Each constructor calls the matching Run overload. Run loads an image strip from the
 * "Icons" resource, cuts it into an ImageList, attaches a new ToolBar to the form and adds buttons
 * whose Tag holds one of the form's menu items. ToolBarOnClick is subscribed by both overloads and
 * only forwards clicks to those menu items. New, Save and Print start disabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Reflection;

	namespace PRINOTRA
{
	public class ToolBarNewProjectForm
	{
		/// <summary>
		/// Each Run call assigns these fields to newly created controls, so after a second call
		/// they refer only to the latest toolbar, while the earlier one stays on its form.
		/// </summary>
		public ToolBar tbar;
		public ToolBarButton tbbNew;
		public ToolBarButton tbbOpen;
		public ToolBarButton tbbSave;
		public ToolBarButton tbbPrint;
		public ToolBarButton tbbView;
		public ToolBarButton tbbAdd;
		public ToolBarButton tbbTip;
		public ToolBarButton tbbHelp;
		public ToolBarButton tbbExit;
		public ToolBarButton tbbSeparator1;
		public ToolBarButton tbbSeparator;

       public ToolBarNewProjectForm(NewProjectForm npf) 
		{
		System.Console.WriteLine("*********  tb op ***************");
		Run(npf);	
		
		}

		public ToolBarNewProjectForm(NewProjectFormWG npfwg) 
		{
		System.Console.WriteLine("*********  tb op ***************");
		Run(npfwg);	
		}

		public void Run(NewProjectForm form)
		{
		ResourceManager resources = 
			new ResourceManager("Icons", System.Reflection.Assembly.GetExecutingAssembly());
		// The cast to Image means a resource named "BM" that is not an image fails here, before
		// any toolbar exists.
		Bitmap bitmap = new Bitmap((Image)resources.GetObject("BM"));
		ImageList imageList = new ImageList();  

		// AddStrip slices the bitmap into images of the list's ImageSize width. For example, a
		// 176-pixel strip with the default 16-pixel width gives 11 images, indices 0 to 10, which
		// is the range the ImageIndex values below use.
		imageList.Images.AddStrip(bitmap);
		// Pixels of this color in the strip are drawn transparent on the buttons.
		imageList.TransparentColor = Color.White;

		tbar = new ToolBar();
		// Setting Parent adds the toolbar to the form's Controls, which places it on the form.
		tbar.Parent = form;

		tbar.ImageList = imageList;
		tbar.ShowToolTips = true;
  
		tbar.Appearance = ToolBarAppearance.Flat;
		tbar.AutoSize = true;
		tbar.ButtonClick += new ToolBarButtonClickEventHandler(ToolBarOnClick);


		tbbNew = new ToolBarButton(); 
		tbbNew.ImageIndex = 0;
		tbbNew.ToolTipText = "New Project";
		// The Tag links the button to its menu item. ToolBarOnClick casts it back to MenuItem, so
		// every clickable button must carry a MenuItem here.
		tbbNew.Tag = form.miNewProject;
		tbar.Buttons.Add(tbbNew);
		// Disabled after being added, so the button is present but cannot be clicked until code
		// elsewhere enables it.
		tbbNew.Enabled = false;

		tbbOpen = new ToolBarButton(); 
		tbbOpen.ImageIndex = 1;
		tbbOpen.ToolTipText = "Open Project";
		tbbOpen.Tag = form.miOpenProject;
		tbar.Buttons.Add(tbbOpen);
	

		tbbSave = new ToolBarButton();; 
		tbbSave.ImageIndex = 2;
		tbbSave.ToolTipText = "Save";
		tbbSave.Tag = form.miSave;
		tbar.Buttons.Add(tbbSave);
		tbbSave.Enabled = false;

		tbbPrint = new ToolBarButton();
		tbbPrint.ImageIndex = 3;
		tbbPrint.ToolTipText = "Print";
		tbbPrint.Tag = form.miPrint;
		tbar.Buttons.Add(tbbPrint);
		tbbPrint.Enabled = false;

		// A separator button has no Tag. It only draws a gap between the file group and the
		// remaining buttons.
		tbbSeparator = new ToolBarButton();
		tbbSeparator.ImageIndex = 9;
		tbbSeparator.Style = ToolBarButtonStyle.Separator;
		tbar.Buttons.Add(tbbSeparator);

		tbbView = new ToolBarButton();
		tbbView.ImageIndex = 4;
		tbbView.ToolTipText = "View Design Reports";
		tbbView.Tag = form.miViewDesignReports;
		tbar.Buttons.Add(tbbView);
		

		tbbAdd = new ToolBarButton();
		tbbAdd.ImageIndex = 5;
		tbbAdd.ToolTipText = "Add Fuel";
		tbbAdd.Tag = form.miAddFuel;
		tbar.Buttons.Add(tbbAdd);

		tbbTip = new ToolBarButton(); 
		tbbTip.ImageIndex = 6;
		tbbTip.ToolTipText = "Tip of the Day";
		tbbTip.Tag = form.miTipOfTheDay;
		tbar.Buttons.Add(tbbTip);

		tbbHelp = new ToolBarButton();
		tbbHelp.ImageIndex = 7;
		tbbHelp.ToolTipText = "Help";
		tbbHelp.Tag = form.miHelp;
		tbar.Buttons.Add(tbbHelp);
		

		tbbExit = new ToolBarButton();
		tbbExit.ImageIndex = 8;
		tbbExit.ToolTipText = "Exit";
		tbbExit.Tag = form.miExit;
		tbar.Buttons.Add(tbbExit);
		
		tbbSeparator1 = new ToolBarButton();
		tbbSeparator1.ImageIndex = 10;
		tbbSeparator1.Style = ToolBarButtonStyle.Separator;
		tbar.Buttons.Add(tbbSeparator1);

		// Writes the two menu items to the console for tracing. This has no effect on the toolbar.
		Console.WriteLine("form.menu1="+form.miNewProject);
		Console.WriteLine("form.menu1="+form.miOpenProject);

		}
		
		/// <summary>
		/// Gets the clicked button from the event args, casts its Tag to MenuItem and calls
		/// PerformClick, which raises that item's Click event. The menu's handler does the real
		/// work. A null Tag fails at PerformClick, and a non-MenuItem Tag fails at the cast.
		/// </summary>
		private void ToolBarOnClick(Object obj, 
			ToolBarButtonClickEventArgs tbbcea)
		{
			ToolBarButton tbb = tbbcea.Button;
			MenuItem mi = (MenuItem)tbb.Tag;
			Console.WriteLine("mi="+mi);
			mi.PerformClick();	
		}

		/// <summary>
		/// Repeats the same steps for NewProjectFormWG, which must expose the same menu item
		/// members. Keep button order, image indices and enabled states in step with the other
		/// overload, or the two forms get different toolbars.
		/// </summary>
		public void Run(NewProjectFormWG form)
		{
		ResourceManager resources = 
			new ResourceManager("Icons", System.Reflection.Assembly.GetExecutingAssembly());
		Bitmap bitmap = new Bitmap((Image)resources.GetObject("BM"));
		ImageList imageList = new ImageList();  

		imageList.Images.AddStrip(bitmap);
		imageList.TransparentColor = Color.White;

		tbar = new ToolBar();
		tbar.Parent = form;

		tbar.ImageList = imageList;
		tbar.ShowToolTips = true;
  
		tbar.Appearance = ToolBarAppearance.Flat;
		tbar.AutoSize = true;
		tbar.ButtonClick += new ToolBarButtonClickEventHandler(ToolBarOnClick);


		tbbNew = new ToolBarButton(); 
		tbbNew.ImageIndex = 0;
		tbbNew.ToolTipText = "New Project";
		tbbNew.Tag = form.miNewProject;
		tbar.Buttons.Add(tbbNew);
		tbbNew.Enabled = false;

		tbbOpen = new ToolBarButton(); 
		tbbOpen.ImageIndex = 1;
		tbbOpen.ToolTipText = "Open Project";
		tbbOpen.Tag = form.miOpenProject;
		tbar.Buttons.Add(tbbOpen);
		

		tbbSave = new ToolBarButton();; 
		tbbSave.ImageIndex = 2;
		tbbSave.ToolTipText = "Save";
		tbbSave.Tag = form.miSave;
		tbar.Buttons.Add(tbbSave);
		tbbSave.Enabled = false;

		tbbPrint = new ToolBarButton();
		tbbPrint.ImageIndex = 3;
		tbbPrint.ToolTipText = "Print";
		tbbPrint.Tag = form.miPrint;
		tbar.Buttons.Add(tbbPrint);
		tbbPrint.Enabled = false;

		tbbSeparator = new ToolBarButton();
		tbbSeparator.ImageIndex = 9;
		tbbSeparator.Style = ToolBarButtonStyle.Separator;
		tbar.Buttons.Add(tbbSeparator);

		tbbView = new ToolBarButton();
		tbbView.ImageIndex = 4;
		tbbView.ToolTipText = "View Design Reports";
		tbbView.Tag = form.miViewDesignReports;
		tbar.Buttons.Add(tbbView);
		

		tbbAdd = new ToolBarButton();
		tbbAdd.ImageIndex = 5;
		tbbAdd.ToolTipText = "Add Fuel";
		tbbAdd.Tag = form.miAddFuel;
		tbar.Buttons.Add(tbbAdd);

		tbbTip = new ToolBarButton(); 
		tbbTip.ImageIndex = 6;
		tbbTip.ToolTipText = "Tip of the Day";
		tbbTip.Tag = form.miTipOfTheDay;
		tbar.Buttons.Add(tbbTip);

		tbbHelp = new ToolBarButton();
		tbbHelp.ImageIndex = 7;
		tbbHelp.ToolTipText = "Help";
		tbbHelp.Tag = form.miHelp;
		tbar.Buttons.Add(tbbHelp);
		

		tbbExit = new ToolBarButton();
		tbbExit.ImageIndex = 8;
		tbbExit.ToolTipText = "Exit";
		tbbExit.Tag = form.miExit;
		tbar.Buttons.Add(tbbExit);
		
		tbbSeparator1 = new ToolBarButton();
		tbbSeparator1.ImageIndex = 10;
		tbbSeparator1.Style = ToolBarButtonStyle.Separator;
		tbar.Buttons.Add(tbbSeparator1);

		Console.WriteLine("form.menu1="+form.miNewProject);
		Console.WriteLine("form.menu1="+form.miOpenProject);
		}

	}

}
