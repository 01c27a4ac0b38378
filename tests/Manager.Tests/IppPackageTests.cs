using System.Linq;
using System.Text;
using Ipp;
using Xunit;

namespace Manager.Tests
{
    public class IppPackageTests
    {
        [Fact]
        public void StandardPackage_SerializedAndParsed_KeepsContentAndValidCrc()
        {
            var content = Encoding.UTF8.GetBytes("GET_INFO");
            var sent = new StandardIppPackage('P', 'I', '1', '2', content, DataIppPackage.Encoding.Utf8);

            var read = new StandardIppPackage(sent.Serialize());

            Assert.Equal(BaseIppPackage.CrcStatusType.Valid, read.CrcStatus);
            Assert.Equal(content, read.GetContent().ToArray());
            Assert.Equal('P', read.FromDevice);
            Assert.Equal('2', read.DstPort);
        }

        [Fact]
        public void StandardPackage_WithChangedByte_HasInvalidCrc()
        {
            var frame = new StandardIppPackage('P', 'I', '1', '2', Encoding.UTF8.GetBytes("GET_INFO"), DataIppPackage.Encoding.Utf8).Serialize();
            frame[9] ^= 0x01;

            Assert.Equal(BaseIppPackage.CrcStatusType.Invalid, new StandardIppPackage(frame).CrcStatus);
        }
    }
}
