using System;
using System.Text;
using System.Security.Cryptography;

namespace CYMENEX.VerseeZ152
{
	/// <summary>
	/// Summary description for Encryption.
	/// </summary>
	public class Encryption
	{
		public Encryption()
		{
		}

		//Craete hash code from user supplied name.  Cover all alpha characters in upper and lower case.
		internal string CreateHash(string key)
		{
			string strRet = "";
			byte[] bytesArray;

			// The hash is taken over the UTF-16 bytes of the key, so names that differ only in
			// case give different codes.
			UnicodeEncoding ue = new UnicodeEncoding();
			byte[] keyBytes = ue.GetBytes(key);
			SHA1Managed hashCode = new SHA1Managed();
			bytesArray = hashCode.ComputeHash(keyBytes);

			//change byte array to chars/string
			for (int i=0;i<bytesArray.Length;i++)
			{
				char strChar = (char) bytesArray[i];
				// Letter bytes are kept as characters, and other bytes become 1 to 3 decimal
				// digits. For example, 72 gives "H" and 200 gives "200". SHA-1's 20 bytes
				// therefore always yield at least 20 characters for the Substring below.
				if ((bytesArray[i] >= 65 && bytesArray[i] <= 90) || (bytesArray[i] >= 97 && bytesArray[i] <= 122))
					strRet = strRet + strChar.ToString();
				else
					strRet = strRet + bytesArray[i].ToString();
			}

			//set to Upper .. don't know what happens when only lowercase string is manipulated.
			strRet = strRet.ToUpper();

			//truncate string to 20 characters
			strRet = strRet.Substring (0,20);

			//insert dashes every 5 characters - Set for user entry of a definded length
			string formatRet = strRet.Substring(0,5) + "-" + strRet.Substring(5,5) + "-" + strRet.Substring(10,5) + "-" + strRet.Substring(15,5);
			// The result is always 23 characters: four groups of 5 separated by dashes.
			formatRet = formatRet.Trim();

			return formatRet;
		}

	}
}
