/*
 * A print controller that does no printing work of its own and instead raises an event at each
 * stage, the start and end of the job and of each page, passing the PrintDocument as sender.
 */
using System.Drawing.Printing;
using System.Drawing;

namespace DORVINIX.Printing
{
    public class PrintController : System.Drawing.Printing.PrintController
    {
        public PrintController()
        {
        }

        public event PrintEventHandler PrintStarted;
        public event PrintEventHandler PrintEnded;
        public event PrintPageEventHandler PageStarted;
        public event PrintPageEventHandler PageEnded;

        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            if (this.PrintStarted != null) this.PrintStarted(document, e);
        }

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            if (this.PageEnded != null) this.PageEnded(document, e);
        }

        public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
        {
            if (this.PrintEnded != null) this.PrintEnded(document, e);
        }

        /// <summary>
        /// After any PageStarted handlers run, it returns the Graphics held by the page arguments
        /// as the page's drawing surface.
        /// </summary>
        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            if (this.PageStarted != null) this.PageStarted(document, e);

            return e.Graphics;
        }
    }
}
