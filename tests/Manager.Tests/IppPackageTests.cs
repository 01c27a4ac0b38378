/*
 * Round-trip tests for the IPP frame code. A StandardIppPackage built from four header characters
 * and UTF-8 content is serialized and parsed back, and the parsed copy must keep its content and
 * header fields and report a valid CRC. One flipped bit must make the CRC invalid. The transfer
 * encoder and decoder must restore text byte for byte. The connection's nonpublic package parser,
 * reached by reflection, must get past a stray byte and still read the next frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Ipp;
using PhyInterface.IppPacketComposer;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces;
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

            // Parsing goes through the byte-array constructor, so everything asserted below comes
            // from the serialized frame alone.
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
            // Flips the lowest bit of the byte at index 9; a single changed bit is expected to
            // fail the CRC check.
            frame[9] ^= 0x01;

            Assert.Equal(BaseIppPackage.CrcStatusType.Invalid, new StandardIppPackage(frame).CrcStatus);
        }

        [Fact]
        public void StandardPackage_WithBracesInContent_KeepsContent()
        {
            var content = Encoding.UTF8.GetBytes("FILE_WRITE;I1;D1=<Object Id=\"{7}\" />");
            var sent = new StandardIppPackage('P', 'G', '-', '-', content, DataIppPackage.Encoding.Utf8);

            var read = new StandardIppPackage(sent.Serialize());

            Assert.Equal(BaseIppPackage.CrcStatusType.Valid, read.CrcStatus);
            Assert.Equal(content, read.GetContent().ToArray());
        }

        [Fact]
        public void FileText_EncodedForTheInstrumentAndDecoded_KeepsLineEndsAndHashes()
        {
            var text = Encoding.UTF8.GetBytes("<Note>Socket #7E</Note>\r\n<Mark>~</Mark>\r\n");
            var coder = new IppPacketEncoderDecoder();

            // The encoded text is passed to the decoder behind a "1=" prefix.
            var read = coder.DecodeDataFromTheInstrumentInByte("1=" + coder.EncodeDataForTheInstrument(text, IppTransferEncoding.Ascii));

            Assert.Equal(text, read.ToArray());
        }

        [Fact]
        public async Task Parser_AfterStrayClosingByte_ReadsTheNextFrame()
        {
            var parserType = typeof(IppConnection).GetNestedType("PackageParser", BindingFlags.NonPublic);
            object parser = Activator.CreateInstance(parserType, 1024);
            // Feeds the bytes to the parser through its Add method and runs Parse on a pool
            // thread, so a parse that never returns shows up as an unfinished task.
            Func<byte[], Task<List<IIppPackage>>> receive = bytes =>
            {
                parserType.GetMethod("Add").Invoke(parser, new object[] { bytes, bytes.Length });
                return Task.Run(() => (List<IIppPackage>)parserType.GetMethod("Parse").Invoke(parser, null));
            };

            var noise = receive(new[] { (byte)'^' });
            // The parse of the lone '^' must finish within five seconds; if it hung, the delay
            // task would win and Assert.Same would fail.
            Assert.Same(noise, await Task.WhenAny(noise, Task.Delay(5000)));
            var frame = await receive(new StandardIppPackage('G', 'P', '-', '-', Encoding.UTF8.GetBytes("DONE"), DataIppPackage.Encoding.Utf8).Serialize());

            Assert.Equal("DONE", Encoding.UTF8.GetString(frame.Single().GetContent().ToArray()));
        }
    }
}
