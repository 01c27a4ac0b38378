using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace Ipp
{
	public static class IppPackageHelper
	{
		/// <summary>
		/// Value that indicates the host is at home.
		/// </summary>
		public const char HOME_ADDRESS = 'P';
		/// <summary>
		/// Value that indicates the host is at remote.
		/// </summary>
		public const char REMOTE_ADDRESS = 'G';

		public static StandardIppPackage CreateStandardPackage(IList<byte> content, DataIppPackage.Encoding encoding = DataIppPackage.Encoding.Utf8, char from = HOME_ADDRESS, char to = REMOTE_ADDRESS)
		{
			return new StandardIppPackage(from, to, '-', '-', content, encoding);
		}
		public static StandardIppPackage CreateStandardPackage(string text, DataIppPackage.Encoding encoding = DataIppPackage.Encoding.Utf8, char from = HOME_ADDRESS, char to = REMOTE_ADDRESS)
		{
			return new StandardIppPackage(from, to, '-', '-', ConvertTextToByteList(text), encoding);
		}

		/// <summary>
		/// Creates a textual IPP package.
		/// </summary>
		/// <returns>The textual package.</returns>
		/// <param name="text">Text.</param>
		public static TextualIppPackage CreateTextualPackage(string text)
		{
			return new TextualIppPackage(text);
		}

		/// <summary>
		/// Converts the byte list to text.
		/// </summary>
		/// <returns>The byte list to text.</returns>
		/// <param name="list">List.</param>
		public static string ConvertByteListToText(IList<byte> list)
		{
			return Encoding.UTF8.GetString(list.ToArray());
		}
		/// <summary>
		/// Converts the text to byte list.
		/// </summary>
		/// <returns>The text to byte list.</returns>
		/// <param name="text">Text.</param>
		public static IList<byte> ConvertTextToByteList(string text)
		{
			return Encoding.UTF8.GetBytes(text).ToList();
		}
	}
}
