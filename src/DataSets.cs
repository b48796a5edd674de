using System;
using System.Data;

namespace CYMENEX.Common.DataSets
{
	/// <summary>
	/// The translations in VerseeZ.dat, read from Trans.dat.
	/// </summary>
	public class TransDataSet : DataSet
	{
		public TransDataSet() : base("TransDataSet")
		{
			DataTable trans = Tables.Add("Trans");
			trans.Columns.Add("TranslationKEY", typeof(string));
			trans.Columns.Add("Description", typeof(string));
		}

		public DataTable Trans
		{
			get
			{
				return Tables["Trans"];
			}
		}
	}

	/// <summary>
	/// The verses of one book in one translation, read from that book's file in VerseeZ.dat. Key
	/// is the chapter times 1000 plus the verse.
	/// </summary>
	public class ScriptureDataSet : DataSet
	{
		public ScriptureDataSet() : base("ScriptureDataSet")
		{
			DataTable scripture = Tables.Add("Scripture");
			scripture.Columns.Add("Trans", typeof(string));
			scripture.Columns.Add("Book", typeof(string));
			scripture.Columns.Add("Chapter", typeof(int));
			scripture.Columns.Add("Verse", typeof(int));
			scripture.Columns.Add("Key", typeof(int));
			scripture.Columns.Add("Text", typeof(string));
		}

		public DataTable Scripture
		{
			get
			{
				return Tables["Scripture"];
			}
		}
	}
}
