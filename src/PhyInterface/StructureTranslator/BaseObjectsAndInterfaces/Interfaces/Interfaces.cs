using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using PhyInterface.GeneralInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces
{
    /// <summary>
    /// The serial settings of an instrument family.
    /// </summary>
    public interface IInstrumentSerialSettings
    {
        InstrumentDependedSerialSettings Get();
    }

    /// <summary>
    /// The text commands of an instrument family: record count and records, names, memory clearing and upload.
    /// </summary>
    public interface IInstrumentSerial
    {
        int GetNumberOfMeasurementsStored(InstrumentDependedSerialSettings instrumentSett, int timeOutMiliSec = -1);
        int GetNumberOfMeasurementNames(InstrumentDependedSerialSettings instrumentSett, int timeOutMiliSec = -1);
        string CustomCommand(string command, List<string> endLines, Encoding encoding, int timeOutMiliSec = -1);
        GeneralDownloadUploadErrors ReadMeasurementString(InstrumentDependedSerialSettings instrumentSett, Encoding encoding, int measurementId, out string outString);
        GeneralDownloadUploadErrors ReadMeasurementNameString(InstrumentDependedSerialSettings instrumentSett, Encoding encoding, int measurementId, out string outString);
        GeneralDownloadUploadErrors ClearInstrumentInternalMemory(InstrumentDependedSerialSettings instrumentSett, CallBackDelegates.StartDownloadFromInstrument startDownloadDelegate, CallBackDelegates.StepExecutedDownloadFromInstrument executedDownloadStepDelegate);
        GeneralDownloadUploadErrors UploadStructureObject(InstrumentDependedSerialSettings instrumentSett, string dataToUpload);
    }

    /// <summary>
    /// Turns the records downloaded from an instrument family into a project, and a project into the family's upload strings.
    /// </summary>
    public interface IInstrumentFamilyProjectTranslator
    {
        BaseStructureProject TranslateDownloadedDataToProject(DownloadedRawData downloadedRaw, Dictionary<InstrumentFamilies, InstrumentSupportInfo> supportedInstruments);

        GeneralDownloadUploadErrors UploadDatatoTheInstrument(BaseStructureProject project, Dictionary<InstrumentFamilies, InstrumentSupportInfo> supportedInstruments, List<StructureObjectWithUploadString> uploadData, List<BaseStructureErrorHolder> errors);
    }

    /// <summary>
    /// Turns a structure read from a file of the older PC software into a project.
    /// </summary>
    public interface IObsoleteSoftwareProjectTranslator
    {
        BaseStructureProject TranslateInstrumentStructure(EuroLinkRawData downloadedData, Dictionary<InstrumentFamilies, InstrumentSupportInfo> supportedInstruments);
    }

    /// <summary>
    /// Reads the object id and enum translation tables embedded in an assembly.
    /// </summary>
    public interface IObjectIdTranslatorRepository
    {
        List<BaseObjectIdTranslator> GetData(Assembly assembly, string baseObjectsTranslatorXmlFile, IntRegionRep intReg = null);
        List<BaseEnumTranslatorObject> GetEnumTranslatedData(Assembly asm, string schemafileName);
    }

    /// <summary>
    /// Reads the map from instrument region codes to program regions.
    /// </summary>
    public interface IBaseRegionInstrumentTranslator
    {
        List<BaseInstrumentRegionData> LoadRegionTranslator();
    }

    /// <summary>
    /// The translation tables of an instrument family, for the tablet application's database.
    /// </summary>
    public interface IInstrumentMeasurementAndroidTranslator
    {
        TranslateErrors GetInstrumentFamilyShemaData(string instrument, List<MeasurementData> measurementDatas, List<AutoTestTraslatedData> autoTestTraslatedDatas);
        List<ISupportTable> GetInstrumentFamilySupportTables(string instrument);
    }

    /// <summary>
    /// A further table of an instrument family, by name.
    /// </summary>
    public interface ISupportTable
    {
        string Name { get; }
        object Data { get; }
    }

    /// <summary>
    /// Writes the translation tables of the instrument families into an SQLite database.
    /// </summary>
    public interface ISqliteManipulator
    {
        bool CreateTranslatorDatabase(string databaseFile, Dictionary<InstrumentFamilies, InstrumentSupportInfo> supportedInstruments);
    }

    /// <summary>
    /// Reads a file as text lines.
    /// </summary>
    public interface IInstrumentFile
    {
        List<string> ReadAllLines(FileInfo fileInfo, Encoding encoding);
    }
}
