using System;

namespace CYMENEX.VerseeZ152
{
	/// <summary>
	/// A translation of the scripture data: its key, such as "KJV", and its description.
	/// </summary>
	public class Translation
	{
		private string key = "";
		private string description = "";

		public Translation()
		{
		}

		public Translation(string key, string description)
		{
			this.key = key;
			this.description = description;
		}

		public string Key
		{
			get
			{
				return key;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
		}
	}
}
