/*
 * Prints one page: on the first call it draws a centred title, then labelled Name, Event, Date and
 * Time lines, then the statement text wrapped to the margin width, and a "Page n of m" footer at
 * the bottom right. The caller fills the public string fields and may set PrintFont before
 * printing; OnBeginPrint supplies a default font and OnPrintPage then does all drawing.
 * ParseStatement splits mStatement into lines that fit between the margins and cuts text off the
 * front of mStatement as it goes. The counter fields and mbFinished are never reset, so after the
 * first page the same instance draws nothing more.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace RenleVex
{
	/// <summary>
	/// Summary description for cPrintEvent.
	/// </summary>
	public class cPrintEvent : PrintDocument
	{

        private bool m_bInitialized = false;
        private int m_nLinesPerPage = 0;
        private int m_nTotalPages = 0;
        private int m_nCurrPage = 0;
        private int m_nCurrRow = 0;
        private int m_nColumns;
        private int m_nRows3 = 0;
        private int m_nRowsTotal = 0;
        public Font PrintFont ;

        private bool mbFinished = false;

        public string mStatement;
        public string mName;
        public string mEvent;
        public string mDate;
        public string mTime;
        public string mNotes;
        public string Title;

		public cPrintEvent()
		{
        }

        protected override void OnBeginPrint(PrintEventArgs ev)
        {
            base.OnBeginPrint(ev);

            // OnPrintPage measures and draws with PrintFont, so it needs a font here; a font set
            // by the caller is kept.
            if ( PrintFont == null )
                PrintFont = new Font("Arial", 9);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            int x = e.MarginBounds.Left;
            int y = e.MarginBounds.Top;

            if (!m_bInitialized)
            {
                // Lines that fit between the top and bottom margins, truncated: a 900 unit margin
                // height with a 15 unit line height gives 60.
                m_nLinesPerPage = (int)(e.MarginBounds.Height / (PrintFont.GetHeight(e.Graphics)));
                // Rounds up so a partly filled last page still counts, e.g. 61 rows at 60 lines
                // gives 2 pages.
                m_nTotalPages = (int)Math.Ceiling((float)m_nRowsTotal / (float)(m_nLinesPerPage));

                // If specific page range to be printed, find range of rows to print    
                if (PrinterSettings.PrintRange == PrintRange.SomePages)
                {
                    // Skips whole pages ahead by moving the row counter one page of lines at a
                    // time until the page before FromPage.
                    while (m_nCurrPage < PrinterSettings.FromPage - 1)
                    {
                        m_nCurrRow += m_nLinesPerPage;
                        m_nCurrPage++;
                        if (m_nCurrRow > m_nRowsTotal)
                            return;
                    }
                    if (m_nCurrPage > PrinterSettings.ToPage)
                        return;
                }

                m_bInitialized = true;
                // Pages are counted from 1, so the first page drawn is page 1 and gets the header
                // below.
                m_nCurrPage++;
            }

            if (mbFinished) return;

            //
            // for page 1 - print the event
            //
            if (m_nCurrPage == 1)
            {

                // This portion of the code will only run once - first page of printing
                //
                Font fontTitle = new Font("Arial", 15);
                Font normalFont = new Font("Arial", 9);

                // Title
                int Center = (int)((e.PageBounds.Right - e.PageBounds.Left) / 2 - e.Graphics.MeasureString(Title, fontTitle).Width / 2);
                // The title is centred across the full page width, not the margins: an 850 wide
                // page with a 200 wide title starts at 325. It sits above the top margin by its
                // own height plus 10.
                e.Graphics.DrawString(Title, fontTitle, Brushes.Black, Center, e.MarginBounds.Top - fontTitle.GetHeight(e.Graphics) - 10);

                // Name - used for pendings, etc.
                x = e.MarginBounds.Left;
                y += (int)PrintFont.GetHeight(e.Graphics);
                e.Graphics.DrawString("Name: " + mName, PrintFont, Brushes.Black, 
                    e.MarginBounds.Left, y);

                // Event - used for pendings, etc.
                x = e.MarginBounds.Left;
                y += (int)PrintFont.GetHeight(e.Graphics);
                e.Graphics.DrawString("Event: " + mEvent, PrintFont, Brushes.Black, 
                    e.MarginBounds.Left, y);

                // Date
                x = e.MarginBounds.Left;
                y += (int)PrintFont.GetHeight(e.Graphics);
                // The second step leaves a blank line between Event and Date.
                y += (int)PrintFont.GetHeight(e.Graphics);
                e.Graphics.DrawString("Date: " + mDate, PrintFont, Brushes.Black, 
                    e.MarginBounds.Left, y);

                // Time
                x = e.MarginBounds.Left;
                y += (int)PrintFont.GetHeight(e.Graphics);
                e.Graphics.DrawString("Time: " + mTime, PrintFont, Brushes.Black, 
                    e.MarginBounds.Left, y);

                x = e.MarginBounds.Left;
                y += (int)PrintFont.GetHeight(e.Graphics);
                fontTitle.Dispose();
                normalFont.Dispose();
            }

            // Statement
                string sReport = "";

                ArrayList arrPages = ParseStatement(e);

                y += (int)PrintFont.GetHeight(e.Graphics);

                for (int j = 0; j < arrPages.Count; j++)
                    sReport += arrPages[j].ToString() + "\n\r";

                e.Graphics.DrawString(sReport,PrintFont,Brushes.Black,
                    e.MarginBounds.Left, y);

                // With no rows counted the total comes out 0, so the footer would read "of 0"
                // without this.
                if (m_nTotalPages == 0)
                    m_nTotalPages = 1;

                string sPages = "Page " + m_nCurrPage + " of " + m_nTotalPages;

                e.Graphics.DrawString(sPages, PrintFont, Brushes.Black,
                    e.MarginBounds.Right - e.Graphics.MeasureString(sPages, PrintFont).Width,
                    e.MarginBounds.Bottom);

            // HasMorePages is never set to true, so the print job ends after this page, and this
            // flag makes any later call return early.
            mbFinished = true;
        }


        private ArrayList ParseStatement(PrintPageEventArgs e)
        {
            ArrayList arrPage = new ArrayList();

            int nStringWidth = (int)e.Graphics.MeasureString(mStatement, PrintFont).Width;

            // Short statements are returned whole as a single line.
            if (nStringWidth < e.MarginBounds.Width)
            {
                arrPage.Add(mStatement);
                return arrPage;
            }

            string sPage = "";
            int nStatementLength = mStatement.Length;
            string sLetter = "";


            for (int i = 0; i < nStatementLength; i++)
            {
                // The prefix grows one character per pass until it is at least as wide as the
                // margins.
                sPage = mStatement.Substring(0,i);
                int nPageWidth =
                    (int)e.Graphics.MeasureString(sPage, PrintFont).Width;

                if (nPageWidth >= e.MarginBounds.Width)
                {
                    // find the last space in sPage
                    try
                    {
                        // Scans back from the last character of the prefix for a space or comma.
                        // If none is found, j goes below zero, Substring throws, and the catch
                        // below prints the rest as one line.
                        for (int j = i-1;j < i; j--)
                        {
                            sLetter = sPage.Substring(j,1);
                            if (sLetter == " " || sLetter == ",")
                            {
                                // A space is kept at the end of the line, while a comma is left to
                                // start the next line. For example, a space at index 72 gives a 73
                                // character line.
                                if (sLetter == " ")
                                    j++;

                                // add everything up to that point
                                arrPage.Add(mStatement.Substring(0, j));
                                // remove that portion
                                mStatement = mStatement.Remove(0,j);
                                // if finished
                                if ( (int)e.Graphics.MeasureString(mStatement, PrintFont).Width 
                                    < e.MarginBounds.Width )
                                {
                                    arrPage.Add(mStatement);
                                    return arrPage;
                                }

                                // The next line is measured from the start of what is left.
                                i = 0;
                                // Measuring restarts at the front of the shortened mStatement,
                                // since the loop's i++ sets i to 1.
                                break;
                            }
                        }
                    }
                    catch
                    {
                        arrPage.Add(mStatement);
                        return arrPage;
                    }

                }
            }
            return arrPage;
        }
	}
}
