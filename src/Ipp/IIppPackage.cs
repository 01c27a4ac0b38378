using System.Collections.Generic;
namespace Ipp
{
	/// <summary>
	/// IPP packageの動作を担うInterface
	/// </summary>
	public interface IIppPackage
	{
		/// <summary>
		/// Gets a value indicating whether this <see cref="Ipp.IIppPackage"/> demand acknowledge.
		/// </summary>
		/// <value><c>true</c> if demand acknowledge; otherwise, <c>false</c>.</value>
		bool DemandAcknowledge { get; }

		/// <summary>
		/// Serialize and convert to array of a byte.
		/// </summary>
		byte[] Serialize();

		/// <summary>
		/// Gets the content.
		/// </summary>
		/// <returns>The content.</returns>
		IList<byte> GetContent();
	}
}
