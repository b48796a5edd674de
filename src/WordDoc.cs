/*
 * Writes scripture rows into the active Word document at the cursor, then places the caret after
 * the inserted text. Options add a bold, enlarged chapter number before verse 1, a superscript
 * number before each verse and a closing citation line; marker, citation and font choices are read
 * from Settings on each call. One Range is reused throughout: each piece is inserted after it,
 * formatted, and the range is collapsed to its end so the next piece starts after it. An exception
 * is logged and stops the insert at that point.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Office.Interop.Word;


namespace CYMENEX.VerseeZ152
{
    public class WordDoc
    {
        private Microsoft.Office.Interop.Word.Range wrdRange;
        private Microsoft.Office.Interop.Word.Document doc;
        private Microsoft.Office.Interop.Word.Application oWord;
        private Microsoft.Office.Interop.Word.Selection oSelection;
        /// <summary>
        /// Kept as a boxed object because Range.Collapse takes its direction by reference.
        /// </summary>
        private object wdCollapseEnd = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd;
        
        /// <summary>
        /// Only the application reference is stored; the active document and the selection are read
        /// from it at insert time.
        /// </summary>
        public WordDoc(ref Microsoft.Office.Interop.Word.Application appObj)
        {
            oWord = appObj;
        }
       
        /// <summary>
        /// Expects rows with Chapter, Verse and Text columns in the order they should appear, such
        /// as the array from Verse.getScripture, plus the citation string to append.
        /// </summary>
        public void insertScripture(DataRow[] dr, string citation)
        {
            Settings set = new Settings();
            bool bln_marker = set.getVerseMarkerSetting();
            bool bln_citation = set.getCitationSetting();
            bool bln_ufont = set.getUseFontSetting();
            System.Drawing.Font font = set.getFontSettings();

            string chap;
            string verse;
            int newLoc = 0;

            try
            {
                doc = oWord.ActiveDocument;
                // The range starts as the current selection, so the stored font, when in use, is
                // applied there before anything is inserted.
                wrdRange = oWord.Selection.Range;
                newLoc = wrdRange.End;
                if (bln_ufont)
                {
                    wrdRange.Font.Name = font.Name;
                    wrdRange.Font.Bold = boolConvert(font.Bold);
                    wrdRange.Font.Italic = boolConvert(font.Italic);
                    wrdRange.Font.StrikeThrough = boolConvert(font.Strikeout);
                    if (font.Underline)
                        wrdRange.Font.Underline = WdUnderline.wdUnderlineSingle;
                    else
                        wrdRange.Font.Underline = WdUnderline.wdUnderlineNone;
                    wrdRange.Font.Size = font.Size;
                }
                for (int i = 0;i<dr.Length;i++)
                {
                    chap = dr[i]["Chapter"].ToString();
                    verse = dr[i]["Verse"].ToString();
                    // The chapter number is written only for a row whose verse is exactly "1", so
                    // a range starting mid-chapter, such as 13:4-7, gets none; when written it
                    // begins on a new line.
                    if (bln_marker && verse == "1")
                    {
                        wrdRange.InsertAfter("\n" + chap);
                        if (bln_ufont)
                        {
                            wrdRange.Font.Name = font.Name;
                            wrdRange.Font.Bold = boolConvert(font.Bold);
                            wrdRange.Font.Italic = boolConvert(font.Italic);
                            wrdRange.Font.StrikeThrough = boolConvert(font.Strikeout);
                            if (font.Underline)
                                wrdRange.Font.Underline = WdUnderline.wdUnderlineSingle;
                            else
                                wrdRange.Font.Underline = WdUnderline.wdUnderlineNone;
                            wrdRange.Font.Size = font.Size;
                        }
                        // Three Grow calls here, after the stored size is set, are matched by
                        // three Shrink calls below, so the size returns to its earlier value for
                        // the following text.
                        wrdRange.Font.Grow(); wrdRange.Font.Grow(); wrdRange.Font.Grow();
                        wrdRange.Font.Bold = boolConvert(true);
                        // Collapsing here ends the enlarged, bold chapter number, so the following
                        // space is inserted as a range of its own whose bold state is reset below.
                        wrdRange.Collapse(ref wdCollapseEnd);
                        wrdRange.InsertAfter(" ");
                        wrdRange.Font.Shrink(); wrdRange.Font.Shrink(); wrdRange.Font.Shrink();
                        if (bln_ufont)
                            wrdRange.Font.Bold = boolConvert(font.Bold);
                        else
                            wrdRange.Font.Bold = boolConvert(false);
                        wrdRange.Collapse(ref wdCollapseEnd);
                    }
                    if (bln_marker)
                    {
                        // The verse number is preceded by a space and made superscript, and the
                        // range collapses right after it, so the superscript covers only the
                        // number.
                        wrdRange.InsertAfter(" " + verse);
                        if (bln_ufont)
                        {
                            wrdRange.Font.Name = font.Name;
                            wrdRange.Font.Bold = boolConvert(font.Bold);
                            wrdRange.Font.Italic = boolConvert(font.Italic);
                            wrdRange.Font.StrikeThrough = boolConvert(font.Strikeout);
                            if (font.Underline)
                                wrdRange.Font.Underline = WdUnderline.wdUnderlineSingle;
                            else
                                wrdRange.Font.Underline = WdUnderline.wdUnderlineNone;
                            wrdRange.Font.Size = font.Size;
                        }
                        wrdRange.Font.Superscript = boolConvert(true);
                        wrdRange.Collapse(ref wdCollapseEnd);
                    }
                    wrdRange.InsertAfter(dr[i]["Text"].ToString());
                    if (bln_ufont)
                    {
                        wrdRange.Font.Name = font.Name;
                        wrdRange.Font.Bold = boolConvert(font.Bold);
                        wrdRange.Font.Italic = boolConvert(font.Italic);
                        wrdRange.Font.StrikeThrough = boolConvert(font.Strikeout);
                        if (font.Underline)
                            wrdRange.Font.Underline = WdUnderline.wdUnderlineSingle;
                        else
                            wrdRange.Font.Underline = WdUnderline.wdUnderlineNone;
                        wrdRange.Font.Size = font.Size;
                    }
                    // Turning superscript off on the text range keeps the verse text at normal
                    // height after a superscript verse number.
                    wrdRange.Font.Superscript = boolConvert(false);
                    // The end is recorded before collapsing so the cursor can be placed after the
                    // last inserted text. If dr is empty and no citation is written, newLoc stays
                    // where the cursor was.
                    newLoc = wrdRange.End; //This is necessary to set the selection area of the doc in Word
                    wrdRange.Collapse(ref wdCollapseEnd);
                }
                if (bln_citation)
                {
                    // The citation ends with a newline, and newLoc moves past it so the caret
                    // lands on the next line.
                    wrdRange.InsertAfter(citation + "\n");
                    if (bln_ufont)
                    {
                        wrdRange.Font.Name = font.Name;
                        wrdRange.Font.Bold = boolConvert(font.Bold);
                        wrdRange.Font.Italic = boolConvert(font.Italic);
                        wrdRange.Font.StrikeThrough = boolConvert(font.Strikeout);
                        if (font.Underline)
                            wrdRange.Font.Underline = WdUnderline.wdUnderlineSingle;
                        else
                            wrdRange.Font.Underline = WdUnderline.wdUnderlineNone;
                        wrdRange.Font.Size = font.Size;
                    }
                    newLoc = wrdRange.End;
                    wrdRange.Collapse(ref wdCollapseEnd);
                }
                // Start and End are set to the same position, leaving an empty selection at newLoc
                // rather than selecting the inserted text.
                oSelection = oWord.Selection;
                oSelection.Start = newLoc;
                oSelection.End = newLoc;

            }
            catch(Exception ex)
            {
                //in case when no document is open
                ErrorLog log = new ErrorLog("VerseeZ.log");
                // Text inserted before the failure stays in the document; only the exception
                // message is logged.
                log.logError("WordDoc.insertScripture --> " + ex.Message);
            }
        }

        /// <summary>
        /// Converts a bool to 1 or 0, the integers assigned here to the Word font flags.
        /// </summary>
        private int boolConvert(bool b)
        {
            if (b)
                return 1;
            else
                return 0;
        }
    }
}
