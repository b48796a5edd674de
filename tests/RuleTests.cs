/*
 * Checks that a reference string parsed into a Verse selects ordered scripture rows and yields the
 * expected book and citation. It also checks that TestVerse refuses bad references with set
 * messages, and that settings changed between two typed references shape the second insertion's
 * text, cursor and font. Parse is the shared setup for the theories, and the fact drives a Host
 * with the inherited settings.
 */
using System;
using System.Data;
using System.Drawing;
using CYMENEX.VerseeZ152;
using Xunit;

namespace VerseeZ.Tests
{
	/// <summary>
	/// The rules that the add-in's features rest on: the reference forms, the citation, TestVerse's
	/// messages and the options that shape an insertion.
	/// </summary>
	public class RuleTests : AddInTest
	{
		/// <summary>
		/// Translation is set before parsing, and every expected citation below ends in KJV.
		/// </summary>
		private static Verse Parse(string reference)
		{
			Verse verse = new Verse();
			verse.Translation = "KJV";
			verse.ParseVerse(reference);
			return verse;
		}

		[Theory]
		[InlineData("John 3:16", 3016, 3016, "  (John 3:16, KJV)")]
		[InlineData("Jn 3:16-18", 3016, 3018, "  (John 3:16-18, KJV)")]
		[InlineData("John 3", 3001, 3021, "  (John 3:1-21, KJV)")]
		[InlineData("joh 2:24 - 3:2", 2024, 3002, "  (John 2:24-3:2, KJV)")]
		public void ReferenceFormsSelectTheirVersesInOrder(string reference, int firstKey, int lastKey, string citation)
		{
			Verse verse = Parse(reference);
			string message = "";
			// A false result means TestVerse accepts the reference, since the refusal test expects
			// true.
			Assert.False(verse.TestVerse(ref message));
			DataRow[] rows = verse.getScripture();
			// Keys join chapter and verse as chapter times 1000 plus verse, so John 3:16 is 3016
			// and 2:24 is 2024.
			Assert.Equal(firstKey, rows[0]["Key"]);
			Assert.Equal(lastKey, rows[rows.Length - 1]["Key"]);
			// A strict increase also rules out duplicate rows across the chapter boundary.
			for (int i = 1; i < rows.Length; i++)
				Assert.True((int)rows[i - 1]["Key"] < (int)rows[i]["Key"]);
			Assert.Equal(citation, verse.Citation);
		}

		[Theory]
		[InlineData("1Co 13:4", "1CORINTHIANS", "  (1 Corinthians 13:4, KJV)")]
		[InlineData("SS 2:1", "SONGOFSONGS", "  (Song of Songs 2:1, KJV)")]
		public void BooksAreAbbreviatedAndCited(string reference, string book, string citation)
		{
			Verse verse = Parse(reference);
			Assert.Equal(book, verse.Book);
			Assert.Equal(citation, verse.Citation);
		}

		[Theory]
		[InlineData("Xyz 1:1", "Unable to recognize book: XYZ")]
		[InlineData("Rom 1:1", "This is an unregistered version.  \nOnly the Gospel of John is available")]
		[InlineData("John 4:1", "Invalid starting chapter: 4")]
		[InlineData("John 1:9", "Invalid starting verse: 9")]
		[InlineData("John 3:1-5:2", "Invalid ending chapter: 5")]
		[InlineData("John 3:16-99", "Invalid ending verse: 99")]
		[InlineData("John 3:5-3", "Invalid ending verse must be greater than the starting verse")]
		[InlineData("John 3:2-2:24", "Invalid ending verse must be greater than the starting verse")]
		public void TestVerseRefusesWithItsMessage(string reference, string expected)
		{
			string message = "";
			// StartsWith lets the message carry further text after the expected opening.
			Assert.True(Parse(reference).TestVerse(ref message));
			Assert.StartsWith(expected, message);
		}

		[Fact]
		public void OptionsReachTheNextInsertion()
		{
			Host host = new Host();
			host.Type("John 1:1-2");
			string first = "\n1  1In the beginning was the Word, and the Word was with God, and the Word was God. 2The same was in the beginning with God.  (John 1:1-2, KJV)\n";
			Assert.Equal(first, host.Text);

			// With markers and citation off, the expected second text has no verse number, leading
			// newline or trailing citation.
			settings.setVerseMarkerSetting(false);
			settings.setCitationSetting(false);
			settings.setUseFontSetting(true);
			Font font = new Font(FontFamily.GenericMonospace, 10, FontStyle.Bold);
			settings.setFontSettings(font);
			host.Type("John 1:3");
			Assert.Equal(first + "All things were made by him; and without him was not any thing made that was made.", host.Text);
			// The selection must end after the inserted text.
			Assert.Equal(host.Text.Length, host.Word.Selection.Start);
			Microsoft.Office.Interop.Word.Font wordFont = host.Word.ActiveDocument.Content.Font;
			// Bold is read back as 1 and Superscript as 0.
			Assert.Equal(new object[] { font.Name, 10f, 1, 0 }, new object[] { wordFont.Name, wordFont.Size, wordFont.Bold, wordFont.Superscript });
		}
	}
}
