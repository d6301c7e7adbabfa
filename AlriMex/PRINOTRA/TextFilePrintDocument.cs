using System; 
using System.IO;   
using System.Drawing;   
using System.Drawing.Printing; 
namespace PRINOTRA {
    public class TextFilePrintDocument : PrintDocument {
		public Font printFont;
        
        private StreamReader streamToPrint = null;
        public TextFilePrintDocument(StreamReader streamToPrint) {
			Console.WriteLine("printing");
            this.streamToPrint = streamToPrint;
        }
        
		protected override void OnBeginPrint(PrintEventArgs ev)
		{
			Console.WriteLine("begin printing");
			
			base.OnBeginPrint(ev);
			Console.WriteLine("begin printing1");
			// OnPrintPage relies on this font being set before the first page.
			printFont = new Font("Arial", 10);
			Console.WriteLine("begin printing2");
		}
		protected override void OnPrintPage(PrintPageEventArgs ev) { 
			Console.WriteLine(" on printing");
			base.OnPrintPage(ev);
			Single linesPerPage = 0;
			int count = 0;
			Single yPos = 0; 
			Single leftMargin = ev.MarginBounds.Left;
			Single topMargin = ev.MarginBounds.Top;
			Console.WriteLine(leftMargin + topMargin);
			String strLine=null;
			// linesPerPage is fractional. With a margin height of 900 and a font height of 16,
			// linesPerPage is 56.25, so count runs 0 to 56 and 57 lines are drawn.
			linesPerPage=ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
Console.WriteLine("linesPerPage="+linesPerPage); 
Console.WriteLine("den="+printFont.GetHeight(ev.Graphics)); 
			// The page-full test runs before ReadLine, so no line is read and lost at a page
			// break. When the page fills, strLine still holds the last drawn line, and another page
			// follows only if the file has more text.
			while (count < linesPerPage && 
				((strLine=streamToPrint.ReadLine()) != null)) 
			{ 
				yPos=topMargin + (count*printFont.GetHeight(ev.Graphics)); 
				ev.Graphics.DrawString(strLine, printFont,  
					Brushes.Black,  
					leftMargin,  
					yPos, new StringFormat()); 
				count++; 
			} 
			if(strLine != null && streamToPrint.Peek() != -1){
			ev.HasMorePages=true;
			}//you can't print everything on one page
			else {
				ev.HasMorePages=false;
			}
			Console.WriteLine(" ev.HasMorePages="+ ev.HasMorePages);
		} // end of OnPrintPage
		protected override void OnEndPrint(PrintEventArgs ev)
		{
			base.OnEndPrint(ev);
			// OnBeginPrint makes a new font for each print job.
			printFont.Dispose();
		}
    }
}
