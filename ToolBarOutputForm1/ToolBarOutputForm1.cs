/*
 * Builds a window with a flat toolbar of nine icon buttons and two separators. The icons come from
 * an embedded "Icons" resource set in the running assembly and go into an ImageList in a fixed
 * order. Each button picks its icon by index into that list. Every button click goes to one shared
 * handler, which writes the sender, the clicked button and its Tag to the console. Main starts the
 * message loop with this form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Resources;
namespace PRINOTRA
{
public class ToolBarOutputForm1 : Form
{
	public  ToolBar tbar;

	public  ToolBarButton tbbNew;
	public  ToolBarButton tbbOpen;
	public  ToolBarButton tbbSave;
	public  ToolBarButton tbbPrint;

	public  ToolBarButton tbbView;
	public  ToolBarButton tbbAdd;

	public  ToolBarButton tbbTip;
	public  ToolBarButton tbbHelp;
	public  ToolBarButton tbbExit;
	public  ToolBarButton tbbSeparator1;

	public  ToolBarButton tbbSeparator;

	public ToolBarOutputForm1()
	{
Console.WriteLine("*********  tb op ***************");
		const byte ResMax = 9;
Console.WriteLine(16);
		// The array holds ResMax+2 = 11 slots, but only indexes 0 to 8 are filled; images.Length is
		// 11.
		Image[] images = new Image[ResMax+2];
		// Named entries are looked up when GetObject is first called, not here. A missing key
		// returns null, and the cast to Image keeps it null.
		ResourceManager rm = new ResourceManager("Icons",  Assembly.GetExecutingAssembly());
		ImageList imageList = new ImageList();
		
		//The button images
		Image newimage    = (Image) rm.GetObject("New");
		Image openimage   = (Image) rm.GetObject("Open");
		Image saveimage   = (Image) rm.GetObject("Save");                                       
		Image printimage  = (Image) rm.GetObject("Print");
		Image viewimage   = (Image) rm.GetObject("View");
		Image addimage    = (Image) rm.GetObject("Add");
		Image tipimage    = (Image) rm.GetObject("Tip");
		Image helpimage   = (Image) rm.GetObject("Help");
		Image exitimage   = (Image) rm.GetObject("Exit");

        images[0] = newimage;
		images[1] = openimage;
		images[2] = saveimage;
		images[3] = printimage;
		images[4] = viewimage;
		images[5] = addimage;
		images[6] = tipimage ;
		images[7] = helpimage;
		images[8] = exitimage;
		
        // Only the first ResMax (9) slots go into the image list, so list indexes 0 to 8 follow
        // the images order set above.
        for (int i = 0; i < ResMax; i++)
			imageList.Images.Add (images[i]);

		// Define the toolbar
		
		tbar = new ToolBar();
		// Setting Parent adds the toolbar to this form's Controls. A ToolBar docks at the top by
		// default, so no position is set.
		tbar.Parent = this;
		tbar.ImageList = imageList;
		tbar.ShowToolTips = true;
		tbar.Appearance = ToolBarAppearance.Flat;    	 
		// One handler serves all buttons, and the event args tell which one was pressed. Buttons
		// have no Click events of their own.
		tbar.ButtonClick +=  new ToolBarButtonClickEventHandler(ToolBarOnClick);			

		// Definition der Buttons
		// new 
		tbbNew   = new ToolBarButton();        
		// Each button's ImageIndex must match the position of its image in imageList; reordering
		// the images assignments changes every icon.
		tbbNew.ImageIndex = 0;
		tbbNew.ToolTipText = "New Project";
		// Buttons appear left to right in the order they are added: New, Open, Save, Print,
		// separator, View, Add, Tip, Help, Exit, then a trailing separator.
		tbar.Buttons.Add (tbbNew);
		// open
    	tbbOpen   = new ToolBarButton();	
		tbbOpen.ImageIndex = 1;
		tbbOpen.ToolTipText = "Open Project";			
		tbar.Buttons.Add (tbbOpen);
		//save
		tbbSave   = new ToolBarButton();	
		tbbSave.ImageIndex = 2;
		tbbSave.ToolTipText = "Save";			
		tbar.Buttons.Add (tbbSave);
		//print
		tbbPrint   = new ToolBarButton();	
		tbbPrint.ImageIndex = 3;
		tbbPrint.ToolTipText = "Print";						
		tbar.Buttons.Add (tbbPrint);
		tbbSeparator = new ToolBarButton();
		tbbSeparator.ImageIndex =9;
		tbbSeparator.Style = ToolBarButtonStyle.Separator;                        
		tbar.Buttons.Add (tbbSeparator);
		// view
		tbbView = new ToolBarButton();
		tbbView.ImageIndex = 4;
		tbbView.ToolTipText = "View Design Reports";			
		tbar.Buttons.Add (tbbView);
		// add
		tbbAdd = new ToolBarButton();
		tbbAdd.ImageIndex = 5;
		tbbAdd.ToolTipText = "Add";			
		tbar.Buttons.Add (tbbAdd);
		// Tip
		tbbTip = new ToolBarButton();
		tbbTip.ImageIndex = 6;
		tbbTip.ToolTipText = "Tip of the Day";			
		tbar.Buttons.Add (tbbTip);
		//help
		tbbHelp = new ToolBarButton();
		tbbHelp.ImageIndex = 7;
		tbbHelp.ToolTipText = "Help";			
		tbar.Buttons.Add (tbbHelp);
		// exit
		tbbExit = new ToolBarButton();
		tbbExit.ImageIndex = 8;
		tbbExit.ToolTipText = "Exit";			
		tbar.Buttons.Add (tbbExit);
	    // Separator 1
		tbbSeparator1 = new ToolBarButton();
		// images.Length-1 evaluates to 10.
		tbbSeparator1.ImageIndex = images.Length-1;
		tbbSeparator1.Style = ToolBarButtonStyle.Separator;                                
		tbar.Buttons.Add(tbbSeparator1);
		
	  

	}


	private void ToolBarOnClick(Object obj, ToolBarButtonClickEventArgs tbbcea)
	{
		Console.WriteLine ("object="+obj);
		// The event args carry the exact ToolBarButton instance, so it can be compared against the
		// public tbb fields to tell the buttons apart.
		ToolBarButton tbb2 = tbbcea.Button;		
		Console.WriteLine ("tbb2"+tbb2);
		Console.WriteLine ("tbb2 tag"+tbb2.Tag);
		// The constructor sets no Tag on any button, so this cast yields null unless other code
		// stores a MenuItem there. A Tag of any other type throws InvalidCastException.
		MenuItem m_ = ((MenuItem)tbb2.Tag);
		Console.WriteLine ("mi="+m_);
		
	}
	public static void Main() 
	{ 
		// Run shows the form and blocks in its message loop until the form closes. Then Main
		// returns and the program ends.
		Application.Run(new ToolBarOutputForm1());
	}

}
}
