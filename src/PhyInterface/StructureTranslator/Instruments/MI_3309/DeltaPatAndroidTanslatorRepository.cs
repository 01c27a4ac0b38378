/*
 * Loads an embedded XML structure file chosen by instrument name and turns each FData element
 * under its DownloadData root into measurement data added to the caller's list.
 * GetInstrumentFamilyShemaData only forwards to ParseXmlData, which first checks the resource
 * exists, then opens it under this namespace's Data folder and hands each element to XmlParser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;

namespace PhyInterface.StructureTranslator.Instruments.MI_3309 {
	public class DeltaPatAndroidTanslatorRepository : IInstrumentMeasurementAndroidTranslator{
		#region Privates
		/// <summary>
		/// Resource name prefix; for instrument "MI_3309" the stream requested is this namespace
		/// followed by ".Data.SF_MI_3309".
		/// </summary>
		private static string nameSpcString = typeof(DeltaPatAndroidTanslatorRepository).Namespace + ".Data.";

		#endregion

		#region IInstrumentMeasurementAndroidTranslator Members

		public TranslateErrors GetInstrumentFamilyShemaData(string instrument, List<MeasurementData> measurementDatas,
															List<AutoTestTraslatedData> autoTestTraslatedDatas) {
			return ParseXmlData(instrument, measurementDatas, autoTestTraslatedDatas);
		}

		internal static TranslateErrors ParseXmlData(string schemafileName, List<MeasurementData> measurementDatas,
											 List<AutoTestTraslatedData> autoTestTraslatedDatas) {
			var fileStr = "SF_" + schemafileName;
			Assembly asInstance = Assembly.GetExecutingAssembly();

			// The suffix match searches every resource name, so a file with the right name under
			// another folder passes here, yet the exact lookup below returns null and is caught by
			// the following check.
			if(!asInstance.GetManifestResourceNames().Any(x => x.EndsWith(fileStr))) {
				return TranslateErrors.StructureFileNotFound;
			}

			// Get Embedded Resource File Stream
			using(Stream fileStream = asInstance.GetManifestResourceStream(nameSpcString + fileStr)) {
				if(fileStream == null) {
					return TranslateErrors.StructureFileNotFound;
				}

				// Load XMLDocument
				var xmlDoc = XElement.Load(fileStream);

				// Parse Xml
				var xmlParser = new XmlParser();

				// The root must hold a DownloadData child; FData elements the parser turns into
				// null are skipped instead of ending the parse.
				foreach(var el in xmlDoc.Element("DownloadData").Elements("FData")) {
					var mesData = xmlParser.ParseFunctionData(el);

					if(mesData != null) {
						measurementDatas.Add(mesData);
					}
				}

				fileStream.Close();
			}

			return TranslateErrors.NoError;
		}

		/// <summary>
		/// This family has no support tables, and callers get null rather than an empty list.
		/// </summary>
		public List<ISupportTable> GetInstrumentFamilySupportTables(string instrument) {
			return null;
		}


		#endregion
	}
}
