using System.Collections.Generic;
namespace Ipp
{
	/// <summary>
	/// Standard IPP package.<br/>
	/// It's package indicating command char is 'S'.
	/// </summary>
	public class StandardIppPackage : DataIppPackage
	{
		/// <summary>
		/// standard package(S) command char.
		/// </summary>
		public const char COMMAND = 'S';

		// standard package command char: 'S'
		protected override char Command { get { return COMMAND; } }

		protected override byte[] AdditionalData { get { return base.AdditionalData; } }

		/// <summary>
		/// Initializes a new instance of the <see cref="Ipp.StandardIppPackage"/>
		/// class.
		/// </summary>
		/// <param name="fromDevice">From device.</param>
		/// <param name="toDevice">To device.</param>
		/// <param name="srcPort">Source port.</param>
		/// <param name="dstPort">Destination port.</param>
		/// <param name="content">Content.</param>
		/// <param name="encoding">Encoding.</param>
		public StandardIppPackage(char fromDevice, char toDevice, char srcPort, char dstPort, IList<byte> content, Encoding encoding)
			: base(fromDevice, toDevice, srcPort, dstPort, content, encoding)
		{
		}

		public StandardIppPackage(byte[] serializedPackage)
			: base(serializedPackage)
		{
		}
	}


}
