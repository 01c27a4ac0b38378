using System.Collections.Generic;
using System.Text;
using System.Linq;
namespace Ipp
{
	/// <summary>
	/// テキスト情報を送信するパッケージ。
	/// </summary>
	public class TextualIppPackage : IIppPackage
	{
		/// <summary>
		/// LINE TERMINATOR.
		/// </summary>
		public const char LineTerminator = '\r';
		/// <summary>
		/// new lineコード
		/// </summary>
		private const char NewLine = '\n';

		private string content = null;

		/// <summary>
		/// テキストを格納します。\r,\nが含まれているときは削除します。（末尾の\rは付け直します）
		/// </summary>
		/// <param name="text">Text.</param>
		private void SetContent(string text)
		{
			if (text == null || text.Length == 0)
			{
				content = string.Empty;
				return;
			}

			// \nを削除する。
			int posn = text.IndexOf(NewLine);
			if (posn >= 0)
			{
				text = text.Replace(NewLine.ToString(), string.Empty);
			}
			// \rを削除する。末尾\rは後で付ける。
			int posr = text.IndexOf(LineTerminator);
			if (posr >= 0)
			{
				text = text.Replace(LineTerminator.ToString(), string.Empty);
			}
			content = text;
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ipp.TextualIppPackage"/>
		/// demand acknowledge.
		/// </summary>
		/// <value><c>true</c> if demand acknowledge; otherwise, <c>false</c>.</value>
		public bool DemandAcknowledge
		{
			get { return false; }
		}

		/// <summary>
		/// Serialize and array of byte with an IPP format.
		/// </summary>
		public byte[] Serialize()
		{
			string s = null;
			if (content.IndexOf(LineTerminator) < 0)
			{
				s = content + LineTerminator;
			}
			else
			{
				s = content;
			}
			return Encoding.UTF8.GetBytes(s);
		}

		public IList<byte> GetContent()
		{
			return Encoding.UTF8.GetBytes(content).ToList();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Ipp.TextualIppPackage"/>
		/// class from text content.
		/// </summary>
		/// <param name="text">Text.</param>
		public TextualIppPackage(string text)
		{
			SetContent(text);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Ipp.TextualIppPackage"/>
		/// class from serialized bytes.
		/// </summary>
		/// <param name="serializedPackage">Serialized package.</param>
		public TextualIppPackage(IList<byte> serializedPackage)
		{
			SetContent(Encoding.UTF8.GetString(serializedPackage.ToArray()));
		}
	}
}
