/*
 * Holds one XML data-source document and keeps shortcuts to its header, data and instruments
 * elements under the database root. The document is either built fresh on the first read of XDoc
 * or assigned through its setter. In both cases CreatePointers then resolves the three child
 * elements, so XData, XHeader and XInstruments stay null until XDoc has been read or set once. A
 * new document gets an author, a GUID, a first update entry and a CRC id attribute computed over
 * its serialized text.
 */
using System;
using System.Xml.Linq;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    public class XDataSource
    {
        private XDocument _xDataSource;
        private XElement _xData;
        private XElement _xHeader;
        private XElement _xInstruments;

        public XDataSource()
        { 
        }

        public XDocument XDoc
        {
            get
            {
                // The first read builds and caches a new document, and later reads return that
                // same instance, so edits made through the element shortcuts persist in it.
                if (_xDataSource == null)
                {
                    _xDataSource = CreateNewXDataSource();
                    CreatePointers(_xDataSource.Element(MStructure.Database.Value()));
                }

                return _xDataSource;
            }
            set
            {
                _xDataSource = value;
                // The assigned document must contain the database root element, because
                // CreatePointers dereferences the element found here.
                CreatePointers(_xDataSource.Element(MStructure.Database.Value()));
            }
        }

        private XDocument CreateNewXDataSource()
        {
            // Starts from the shared empty data source and appends the author, the GUID and a
            // one-entry update history under the database root.
            XDocument xDoc = Shared.CreateNewDataSource();

            //Add new data
            xDoc.Element(MStructure.Database.Value()).Add(new XElement(MStructure.ReportAuthor.Value(), Shared.GetDefaultUserName()));

            //Add new guid to the document
            xDoc.Element(MStructure.Database.Value()).Add(new XElement(MStructure.Guid.Value(), Shared.GetGUID()));

            //Add Update xml structure to the document
            xDoc.Element(MStructure.Database.Value()).Add(new XElement(MStructure.ReportUpdate.Value(), new XElement(
                                                 MStructure.UpdateEntry.Value(), 
                                                 new XElement(MStructure.UpdateId.Value(), "project_creation"), 
                                                 Shared.CreateLastUpdateTimeNode(MStructure.UpdateTime.Value()), 
                                                 new XElement(MStructure.UpdateAuthor.Value(), Shared.GetDefaultUserName()),
                                                 new XElement(MStructure.UpdateDetail.Value(), "Project creation."))));

            //Obtain the current crc info
            CRCheck syncCRC = new CRCheck();

            // The CRC is computed last, over the full serialized text including author, GUID and
            // update entry. The id attribute is set after hashing, so it is not part of the
            // checksum input.
            string strCRCValue = syncCRC.ComputeReportCRC(xDoc.ToString());
            string strParsedCRCHex = syncCRC.ToString(strCRCValue);
            xDoc.Element(MStructure.Database.Value()).SetAttributeValue(MStructure.Id.Value(), strParsedCRCHex);

            return xDoc;
        }

        private void CreatePointers(XElement activeData)
        {
            //Implement xHeader pointer
            this.XHeader = activeData.Element(MStructure.Header.Value());

            //Implement xData pointer
            this.XData = activeData.Element(MStructure.Data.Value());

            // A document without an instruments element gets an empty one added, so XInstruments
            // is non-null after this method; missing header or data elements are not created and
            // stay null.
            if (activeData.Element(MStructure.Instruments.Value()) == null)
            {
                //This version can be Older without instruments xml element in the database
                activeData.SetElementValue(MStructure.Instruments.Value(), string.Empty);
            }
            
            //Implement xInstruments pointer
            this.XInstruments = activeData.Element(MStructure.Instruments.Value());
        }

        public XElement XData
        {
            get
            {
                return _xData;
            }
            set
            {
                _xData = value;
            }
        }

        public XElement XHeader
        {
            get
            {
                return _xHeader;
            }
            set
            {
                _xHeader = value;
            }
        }

        public XElement XInstruments
        {
            get
            {
                return _xInstruments;
            }
            set
            {
                _xInstruments = value;
            }
        }
    }
}
