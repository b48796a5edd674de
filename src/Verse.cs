/*
 * Parses a typed scripture reference such as "1 Cor 13:1-7" into a book name, start and end
 * chapter and verse, and a numeric key for each end. It then validates the reference and fetches
 * the matching rows from a scripture data set loaded for one translation and one book. ParseVerse
 * feeds parseChapBook and abbrevBook, fills the range fields and builds the display citation;
 * TestVerse and getScripture then read those same fields to build DataTable filter expressions.
 * The Translation property must be set before ParseVerse, since both the citation text and the
 * whole-chapter lookup read it. TestVerse reports a problem by returning true.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using CYMENEX.Common.DataSets;
using System.Collections;

namespace CYMENEX.VerseeZ152
{
    public class Verse
    {
        private string book;
        private int chapterStart;
        private int chapterEnd;
        private int verseStart;
        private int verseEnd;
        /// <summary>
        /// Range keys are computed as chapter * 1000 + verse, so 13:7 becomes 13007. One numeric
        /// comparison then orders positions across chapters, as long as verse numbers stay below
        /// 1000.
        /// </summary>
        private int versekeystart;
        private int versekeyend;
        /// <summary>
        /// Starts empty and is copied into the citation and into every data filter, so callers set
        /// it through Translation before parsing.
        /// </summary>
        private string translation = "";
        /// <summary>
        /// Split characters for the reference, built from delimStr in the constructor, so a
        /// reference is cut on colons.
        /// </summary>
        private char[] delimiter;
        private string delimStr = ":";
        private string[] split;
        private string citation;
        /// <summary>
        /// Shared data-access helper; every load of scripture or translations goes through it.
        /// </summary>
        ClientDataAccess cda = new ClientDataAccess();
        /// <summary>
        /// Data set for the current translation and book, replaced each time TestVerse,
        /// getScripture or the whole-chapter path reloads it; getMaxVerse reads whatever was loaded
        /// last.
        /// </summary>
        private ScriptureDataSet scripture;
        private TransDataSet trans;

        public Verse()
        {
            delimiter = delimStr.ToCharArray();
        }

        /// <summary>
        /// The input is upper-cased, stripped of spaces, then cut on colons, and the number of
        /// colons selects the form. "1 Corinthians 13:1-7" becomes "1CORINTHIANS13:1-7", which
        /// splits into "1CORINTHIANS13" and "1-7" and yields chapter 13, verses 1 to 7, keys 13001
        /// and 13007. Non-numeric verse parts make int.Parse throw.
        /// </summary>
        public void ParseVerse(string verse)
        {
            //convert the string to uppercase so that it can be recognized by the database
            verse = verse.ToUpper();
            //strip out all of the spaces
            verse = Regex.Replace(verse, @" ", "");
            // The count of 3 caps the pieces, so any colon beyond the second stays inside the last
            // piece and reaches int.Parse there.
            split = verse.Split(delimiter, 3);
            int numsplit = split.Length - 1;
            // With no colon, the verse end is the chapter's last verse in the book's data for the
            // chosen translation.
            if (numsplit == 0)  //1 Corinthians 13 ... this is just the book and chapter with no verse reference ... Returns the whole chapter
            {
                parseChapBook(verse);
                chapterEnd = chapterStart;
                verseStart = 1;
                getMaxChapterVerse();
            }
            else if (numsplit == 1) //1 Corinthians 13:1 or 1 Corinthians 13:1-7 ... Returns the indicated chapter with a verse or a range of verses
            {
                parseChapBook(split[0]);
                chapterEnd = chapterStart;
                string strSplitter = "-";
                char[] delim = strSplitter.ToCharArray();
                // A single verse has no hyphen and gives one piece, so start and end are the same
                // verse: "13:5" gives verses 5 to 5.
                string[] verseSplit = split[1].Split(delim, 2);
                if (verseSplit.Length == 1)
                {
                    verseStart = int.Parse(verseSplit[0]);
                    verseEnd = verseStart;
                }
                else
                {
                    verseStart = int.Parse(verseSplit[0]);
                    verseEnd = int.Parse(verseSplit[1]);
                }
            }
            else if (numsplit == 2)//ROM 12:1 - 2:4
            {
                parseChapBook(split[0]);
                string strSplitter = "-";
                char[] delim = strSplitter.ToCharArray();
                // Here the middle piece holds the start verse and the end chapter. "ROM12:1-2:4"
                // splits into "ROM12", "1-2" and "4", giving chapter 12 verse 1 to chapter 2 verse
                // 4; its keys 12001 and 2004 are out of order, which TestVerse later refuses.
                string[] verseSplit = split[1].Split(delim, 2);
                verseStart = int.Parse(verseSplit[0]);
                chapterEnd = int.Parse(verseSplit[1]);
                verseEnd = int.Parse(split[2]);
            }
            // Computed after every branch so both keys match the final fields; buildSQL and the
            // ordering check in TestVerse rely on them.
            versekeystart = (chapterStart * 1000) + verseStart;
            versekeyend = (chapterEnd * 1000) + verseEnd;
            // The citation is built from the parsed fields and the current translation, so a later
            // change to Translation is not reflected until the next parse.
            generateCitation();
        }

        /// <summary>
        /// Turns the stored upper-case book name into title case for display. "1CORINTHIANS"
        /// becomes "1 Corinthians" by keeping the digit, adding a space and capitalising the next
        /// letter, while other names only capitalise the first letter. "songofsongs" is handled by
        /// name because its spaces cannot be recovered from the joined form. The book needs at
        /// least two characters for the substrings to succeed.
        /// </summary>
        private void generateCitation()
        {
            string b = book.ToLower();
            string c = b.Substring(0,1);
            string d = b.Substring(1,1);
            string bookOut = "";
            if (b == "songofsongs")
                bookOut = "Song of Songs";
            else if (c == "1" || c == "2" || c == "3")
            {
                d = d.ToUpper();
                b = b.Substring(2,(b.Length - 2));
                bookOut = c + " " + d + b;
            }
            else
            {
                c = c.ToUpper();
				b = b.Substring(1,(b.Length - 1));
                bookOut = c + b;
            }

            // With chapter 13 verses 1 to 7 the result is "  (1 Corinthians 13:1-7, " plus the
            // translation and ")". A single verse drops the "-7", and a range across chapters
            // appends the end chapter and verse instead.
            string citationVerses = "  (" + bookOut + " " + chapterStart + ":" + verseStart;
            
            if (chapterStart == chapterEnd)
            {
                if (verseStart != verseEnd)
                    citationVerses = citationVerses + "-" + verseEnd;
            }
            else
                citationVerses = citationVerses + "-" + chapterEnd + ":" + verseEnd;
                
            citationVerses = citationVerses + ", " + translation + ")";
            citation = citationVerses;
        }

        /// <summary>
        /// Scans backwards from the last character while it is a digit, prepending each digit. So
        /// "1CORINTHIANS13" yields chapter "13" and book "1CORINTHIANS"; the scan stops at the
        /// first non-digit, which keeps a leading book number such as the "1". A part with no
        /// trailing digit passes an empty string to int.Parse, which throws.
        /// </summary>
        public void parseChapBook(string v)
        {
            int i = v.Length - 1;
            chapterStart = 0;
            string st = "";
			while(Char.IsNumber(v,i))
			{	
				st = v.Substring(i,1) + st;
				i--;
			}
            chapterStart = int.Parse(st);
            book = v.Substring(0,i+1);
            // Expansion runs last so the book field holds the full name before any lookup or
            // citation uses it.
            abbrevBook();
        }

        /// <summary>
        /// Maps abbreviations to the full upper-case names used in the data, for example "1COR" and
        /// "1CO" both become "1CORINTHIANS". Cases are exact matches on the space-free, upper-cased
        /// text, and a value with no case, such as a full name already typed, is left unchanged.
        /// </summary>
        public void abbrevBook()
        {
            switch (book)
            {
                //Old Testament
                case "GEN":
                case "GE":
                    book = "GENESIS";
                    break;
                case "EXO":
                case "EX":
                    book = "EXODUS";
                    break;
                case "LEV":
                case "LE":
                    book = "LEVITICUS";
                    break;
                case "NUM":
                case "NU":
                    book = "NUMBERS";
                    break;
                case "DEUT":
                case "DEU":
                case "DT":
                    book = "DEUTERONOMY";
                    break;
                case "JOSH":
                case "JOS":
                    book = "JOSHUA";
                    break;
                case "JUD":
                case "JDG":
                    book = "JUDGES";
                    break;
                case "RUT":
                case "RU":
                    book = "RUTH";
                    break;
                case "1SAM":
                case "1SA":
                    book = "1SAMUEL";
                    break;
                case "2SAM":
                case "2SA":
                    book = "2SAMUEL";
                    break;
                case "1KIN":
                case "1KI":
                    book = "1KINGS";
                    break;
                case "2KIN":
                case "2KI":
                    book = "2KINGS";
                    break;
                case "1CHR":
                case "1CH":
                    book = "1CHRONICLES";
                    break;
                case "2CHR":
                case "2CH":
                    book = "2CHRONICLES";
                    break;
                case "EZR":
                    book = "EZRA";
                    break;
                case "NEH":
                case "NEM":
                case "NE":
                    book = "NEHEMIAH";
                    break;
                case "EST":
                case "ES":
                    book = "ESTHER";
                    break;
                case "PSA":
                case "PS":
                    book = "PSALM";
                    break;
                case "PRO":
                case "PR":
                    book = "PROVERBS";
                    break;
                case "ECC":
                case "EC":
                    book = "ECCLESIASTES";
                    break;
                case "SON":
                case "SS":
                    book = "SONGOFSONGS";
                    break;
                case "ISA":
                case "IS":
                    book = "ISAIAH";
                    break;
                case "JER":
                case "JE":
                    book = "JEREMIAH";
                    break;
                case "LAM":
                case "LA":
                    book = "LAMENTATIONS";
                    break;
                case "EZE":
                case "EZK":
                    book = "EZEKIEL";
                    break;
                case "DAN":
                case "DA":
                    book = "DANIEL";
                    break;
                case "HOS":
                case "HO":
                    book = "HOSEA";
                    break;
                case "AMO":
                case "AM":
                    book = "AMOS";
                    break;
                case "OBA":
                case "OB":
                    book = "OBADIAH";
                    break;
                case "JNH":
                case "JON":
                    book = "JONAH";
                    break;
                case "MIC":
                case "MI":
                    book = "MICAH";
                    break;
                case "NAH":
                case "NA":
                    book = "NAHUM";
                    break;
                case "HAB":
                    book = "HABAKKUK";
                    break;
                case "ZEP":
                    book = "ZEPHANIAH";
                    break;
                case "HAG":
                    book = "HAGGAI";
                    break;
                case "ZEC":
                    book = "ZECHARIAH";
                    break;
                case "MAL":
                    book = "MALACHI";
                    break;
                //New Testament
                case "MATT":
                case "MAT":
                case "MT":
                    book = "MATTHEW";
                    break;
                case "MAR":
                case "MK":
                    book = "MARK";
                    break;
                case "LUK":
                case "LK":
                    book = "LUKE";
                    break;
                case "JOH":
                case "JN":
                    book = "JOHN";
                    break;
                case "ACT":
                case "AC":
                    book = "ACTS";
                    break;
                case "ROM":
                case "RO":
                    book = "ROMANS";
                    break;
                case "1COR":
                case "1CO":
                    book = "1CORINTHIANS";
                    break;
                case "2COR":
                case "2CO":
                    book = "2CORINTHIANS";
                    break;
                case "GAL":
                case "GA":
                    book = "GALATIANS";
                    break;
                case "EPH":
                case "EP":
                    book = "EPHESIANS";
                    break;
                case "PHI":
                case "PHP":
                case "PH":
                    book = "PHILIPPIANS";
                    break;
                case "COL":
                case "CO":
                    book = "COLOSSIANS";
                    break;
                case "1THE":
                case "1TH":
                    book = "1THESSALONIANS";
                    break;
                case "2THE":
                case "2TH":
                    book = "2THESSALONIANS";
                    break;
                case "1TIM":
                case "1TI":
                    book = "1TIMOTHY";
                    break;
                case "2TIM":
                case "2TI":
                    book = "2TIMOTHY";
                    break;
                case "TIT":
                case "TI":
                    book = "TITUS";
                    break;
                case "PHM":
                case "PM":
                    book = "PHILEMON";
                    break;
                case "HEB":
                case "HE":
                    book = "HEBREWS";
                    break;
                case "JAS":
                case "JAM":
                case "JA":
                    book = "JAMES";
                    break;
                case "1PET":
                case "1PT":
                    book = "1PETER";
                    break;
                case "2PET":
                case "2PT":
                    book = "2PETER";
                    break;
                case "1JOH":
                case "1JO":
                    book = "1JOHN";
                    break;
                case "2JOH":
                case "2JO":
                    book = "2JOHN";
                    break;
                case "3JOH":
                case "3JO":
                    book = "3JOHN";
                    break;
                case "REV":
                case "RV":
                    book = "REVELATION";
                    break;
            }
        }

        /// <summary>
        /// Returns true when the reference is not usable, with message set and the text logged, and
        /// false when every check passes. Checks run in a fixed order and stop at the first
        /// failure: book present, registration, start chapter, start verse, end chapter, end verse,
        /// then key order. So an unknown book is reported before the registration message, and an
        /// unregistered copy accepts only JOHN.
        /// </summary>
        public bool TestVerse(ref string message)
        {
            ErrorLog log = new ErrorLog("VerseeZ.log");
            Settings se = new Settings();
            // The data set is reloaded for the current translation and book, so the filters below
            // run against the rows just fetched.
            scripture = cda.getScriptureDataSet(translation,book);
            // Text values go through escapeFilterValue because they sit inside quoted string
            // literals of a DataTable expression; chapter and verse numbers are integers and are
            // appended unquoted.
            DataRow[] drow = scripture.Scripture.Select("Trans = '" + escapeFilterValue(translation) + "' AND Book = '" + escapeFilterValue(book) + "'");
            if (drow.Length <= 0)
            {
                message = "Unable to recognize book: " + book;
                log.logError(message);
                return true;
            }
            if (!se.isRegistered())
            {
                log.logError("Not Registered");
				if (book != "JOHN")
				{
					message = "This is an unregistered version.  \nOnly the Gospel of John is available until the proper registration code is entered.  \nPlease visit www.scripture-addin.example for details on how to register your copy.";
                    log.logError(message);
					return true;
				}
            }
            drow = scripture.Scripture.Select("Trans = '" + escapeFilterValue(translation) + "' AND Book = '" + escapeFilterValue(book) + "' AND Chapter = " + chapterStart);
            if (drow.Length <= 0)
            {
                message = "Invalid starting chapter: " + chapterStart;
                log.logError(message);
                return true;
            }
            // Start and end are checked for existence separately, so a verse number beyond the
            // chapter's last verse fails here before the key comparison.
            drow = scripture.Scripture.Select("Trans = '" + escapeFilterValue(translation) + "' AND Book = '" + escapeFilterValue(book) + "' AND Chapter = " + chapterStart + " AND Verse = " + verseStart);
            if (drow.Length <= 0)
            {
                message = "Invalid starting verse: " + verseStart;
                log.logError(message);
                return true;
            }
            drow = scripture.Scripture.Select("Trans = '" + escapeFilterValue(translation) + "' AND Book = '" + escapeFilterValue(book) + "' AND Chapter = " + chapterEnd);
            if (drow.Length <= 0)
            {
                message = "Invalid ending chapter: " + chapterEnd;
                log.logError(message);
                return true;
            }
            drow = scripture.Scripture.Select("Trans = '" + escapeFilterValue(translation) + "' AND Book = '" + escapeFilterValue(book) + "' AND Chapter = " + chapterEnd + " AND Verse = " + verseEnd);
            if (drow.Length <= 0)
            {
                message = "Invalid ending verse: " + verseEnd;
                log.logError(message);
                return true;
            }
            // The range is ordered on its keys, so an end before the start is refused within a
            // chapter and across chapters.
            if (versekeystart > versekeyend)
            {
                message = "Invalid ending verse must be greater than the starting verse";
                log.logError(message);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Doubles each single quote so a value such as "O'X" stays one literal inside '...' in a
        /// DataTable filter. Null is returned unchanged and then concatenates as empty text.
        /// </summary>
        private static string escapeFilterValue(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }
        
        /// <summary>
        /// Selects the rows of the current translation and book whose key lies between the two
        /// range keys inclusive; for 13:1-7 that is keys 13001 to 13007. The range means something
        /// only if the key column follows the same chapter * 1000 + verse numbering.
        /// </summary>
        private string buildSQL()
        {
            string sql;
            sql = "Trans = '" + escapeFilterValue(translation) + "' AND Book = '" + escapeFilterValue(book) + "' AND key >= " + versekeystart + " AND key <= " + versekeyend;
            return sql;
        }

        /// <summary>
        /// Reloads the book's data and returns the in-range rows sorted by Key; an empty array
        /// means no row matched.
        /// </summary>
        public DataRow[] getScripture()
        {
            scripture = cda.getScriptureDataSet(translation,book);
            DataRow[] drow = scripture.Scripture.Select(buildSQL(),"Key");
            return drow;
        }

        /// <summary>
        /// Sets chapterEnd and verseEnd to the book's last chapter and that chapter's last verse,
        /// read from the data set already held in scripture, so a load must come first. When no row
        /// matches, Compute returns DBNull and the int cast throws.
        /// </summary>
        private void getMaxVerse()
        {
            int chap = 0;
            int vs = 0;
            chap = (int)scripture.Scripture.Compute("MAX(Chapter)", "Trans = '" + escapeFilterValue(translation) + "' AND Book = '" + escapeFilterValue(book) + "'");
            vs = (int)scripture.Scripture.Compute("MAX(Verse)", "Trans = '" + escapeFilterValue(translation) + "' AND Book = '" + escapeFilterValue(book) + "' AND Chapter=" + chap);
            chapterEnd = chap;
            verseEnd = vs;
        }

        /// <summary>
        /// Used by the whole-chapter form of ParseVerse: for "1 Corinthians 13" it sets verseEnd to
        /// the highest verse number found in chapter 13.
        /// </summary>
        private void getMaxChapterVerse()
        {
            int vs = 0;
            // The whole-chapter case uses the last verse number present in the data for
            // chapterEnd, so the book's data is loaded first.
            scripture = cda.getScriptureDataSet(translation,book);
            vs = (int)scripture.Scripture.Compute("MAX(Verse)", "Trans = '" + escapeFilterValue(translation) + "' AND Book = '" + escapeFilterValue(book) + "' AND Chapter=" + chapterEnd);
            verseEnd = vs;
        }

        /// <summary>
        /// Builds one Translation entry for each row of the translation table from its
        /// TranslationKEY and Description columns. A null or empty table gives an empty list, and
        /// the loaded data set is kept in the trans field.
        /// </summary>
        public ArrayList getTranslations()
        {
            ArrayList translations = new ArrayList();
            trans = cda.getTransDataSet();
            if (trans.Trans != null)
            {
                if (trans.Trans.Rows.Count > 0)
                {
                    foreach (DataRow dr in trans.Trans.Rows)
                    {
                        translations.Add(new Translation(dr["TranslationKEY"].ToString(), dr["Description"].ToString()));
                    }
                }
            }
            return translations;
        }

        /// <summary>
        /// Set this before ParseVerse: the citation and the whole-chapter verse lookup read it
        /// during parsing, and every later filter uses it.
        /// </summary>
        public string Translation
        {
            get
            {
                return translation;
            }
            set
            {
                translation = value;
            }
        }

        /// <summary>
        /// Setting Book directly bypasses abbrevBook and does not rebuild the citation.
        /// </summary>
        public string Book
        {
            get
            {
                return book;
            }
            set
            {
                book = value;
            }
        }

        /// <summary>
        /// Setting the range properties does not update the range keys, which only ParseVerse
        /// computes, so getScripture and the order check keep using the keys from the last parse.
        /// </summary>
        public int ChapterStart
        {
            get
            {
                return chapterStart;
            }
            set
            {
                chapterStart = value;
            }
        }

        public int ChapterEnd
        {
            get
            {
                return chapterEnd;
            }
            set
            {
                chapterEnd = value;
            }
        }

        public int VerseStart
        {
            get
            {
                return verseStart;
            }
            set
            {
                verseStart = value;
            }
        }

        public int VerseEnd
        {
            get
            {
                return verseEnd;
            }
            set
            {
                verseEnd = value;
            }
        }

        public string Citation
        {
            get
            {
                return citation;
            }
            set
            {
                citation = value;
            }
        }

    }
}
