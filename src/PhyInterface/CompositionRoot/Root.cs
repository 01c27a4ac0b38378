/*
 * Builds service objects by the interface type the caller asks for. It makes a new instance on
 * every call and returns null when it does not recognise the request. One shared Root is reached
 * through a lazily created static instance. GetObject serves services that do not depend on the
 * instrument. GetInstrumentObject picks by both interface and instrument family, and
 * GetObsoleteSoftwareObject picks by the imported file type. These last two call back into
 * GetObject for dependencies such as the object id translator and the file reader.
 */
using System;
using PhyInterface.StructureTranslator.Instruments.BaseFileOi;
using PhyInterface.StructureTranslator.Instruments.MI_3309;
using PhyInterface.StructureTranslator.Instruments.MI_3310;
using PhyInterface.IppPacketComposer;
using PhyInterface.StructureTranslator.Instruments.Base;
using PhyInterface.GeneralInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.SerialInterface;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces;
using PhyInterface.StructureTranslator.SqliteManipulator;
using PhyInterface.StructureTranslator.Instruments.MI_3102;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.Instruments.MI3105;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.ObsoleteSoftware;
using PhyInterface.StructureTranslator.Instruments.EuroLinkEul;


namespace PhyInterface.CompositionRoot
{
    public class Root
    {
        /// <summary>
        /// Filled on the first read of Instance and kept from then on.
        /// </summary>
        private static Root _instance;
        public static Root Instance
        {
            get
            {
                // Runs without a lock, so the first caller creates the instance and later callers
                // reuse it.
                if (_instance == null)
                {
                    _instance = new Root();
                }

                return _instance;
            }
        }


        /// <summary>
        /// Compares typeof(T) exactly with each listed interface. Asking for a concrete class, or
        /// for a related but different interface, yields null. Nothing is cached, so two calls
        /// return two separate objects.
        /// </summary>
        public T GetObject<T>() where T : class
        {
            Type type = typeof(T);

            if (type == typeof(ISerial))
            {
                return new SerialRepository() as T;
            }

            if (type == typeof(ISqliteManipulator))
            {
                return new SqliteCreatorRepository() as T;
            }

            if (type == typeof(IObjectIdTranslatorRepository))
            {
                return new BaseObjectTranslatorRepository() as T;
            }

            if (type == typeof(IBaseRegionInstrumentTranslator))
            {
                return new BaseRegionInstrumentTranslator() as T;
            }

            if (type == typeof(IIppPacketCmps))
            {
                // The encoder comes from a recursive GetObject call that reaches the branch below.
                // Each composer therefore gets its own new IppPacketEncoderDecoder, and the branch
                // order does not matter.
                return new IppPacketComposer.IppPacketComposer(GetObject<IIppPacketEncoderInterfaces>()) as T;
            }

            if (type == typeof(IIppPacketEncoderInterfaces))
            {
                return new IppPacketEncoderDecoder() as T;
            }

            if (type == typeof(IInstrumentFile))
            {
                return new FileReaderRepository() as T;
            }

            // Any interface not listed above ends here. Callers must check for null, because no
            // exception is thrown.
            return null;
        }

        /// <summary>
        /// A branch matches only when both the interface and the family match. For example,
        /// IInstrumentSerial with SigmaPat matches no branch and falls through to null.
        /// </summary>
        public T GetInstrumentObject<T>(InstrumentFamilies instrumentFamily) where T : class
        {
            Type type = typeof(T);

            if (type == typeof(IInstrumentSerialSettings) &&
            instrumentFamily == InstrumentFamilies.DeltaPat)
            {
                return new StructureTranslator.Instruments.MI_3309.InstrumentFamilyDependedSerialSettingsRepository() as T;
            }

            if (type == typeof(IInstrumentSerialSettings) &&
              instrumentFamily == InstrumentFamilies.EurotestXe)
            {
                return new StructureTranslator.Instruments.MI_3102.InstrumentFamilyDependedSerialSettingsRepository() as T;
            }

            if (type == typeof(IInstrumentSerial) &&
              instrumentFamily == InstrumentFamilies.EurotestXe)
            {
                return new EurotestXeSerialRepository() as T;
            }

            if (type == typeof(IInstrumentSerial) &&
              instrumentFamily == InstrumentFamilies.DeltaPat)
            {
                return new DeltaPatSerialRepository() as T;
            }

            if (type == typeof(IInstrumentFamilyProjectTranslator) &&
             instrumentFamily == InstrumentFamilies.EurotestXe)
            {
                // Each project translator gets a fresh id translator from GetObject, so
                // translators built by separate calls share no translator state.
                return new EurotestXeProjectCreatorRepository(GetObject<IObjectIdTranslatorRepository>()) as T;
            }

            if (type == typeof(IInstrumentFamilyProjectTranslator) &&
             instrumentFamily == InstrumentFamilies.DeltaPat)
            {
                return new PatProjectCreatorRepository(GetObject<IObjectIdTranslatorRepository>()) as T;
            }

            if (type == typeof(IInstrumentMeasurementAndroidTranslator) &&
                      instrumentFamily == InstrumentFamilies.DeltaPat)
            {
                return new DeltaPatAndroidTanslatorRepository() as T;
            }

            if (type == typeof(IInstrumentMeasurementAndroidTranslator) &&
          instrumentFamily == InstrumentFamilies.SigmaPat)
            {
                return new PhyInterface.StructureTranslator.Instruments.MI_3310.SigmaPatAndroidTanslatorRepository() as T;
            }

            // This single pair throws instead of returning null. Callers can tell an explicitly
            // refused combination from one that is simply unknown.
            if (type == typeof(IInstrumentMeasurementAndroidTranslator) &&
                instrumentFamily == InstrumentFamilies.EurotestXe)
            {
                throw new Exception("type == typeof(IInstrumentMeasurementAndroidTranslator) && instrumentFamily == InstrumentFamilies.EurotestXe NOT SUPPORTED!");
            }

            if (type == typeof(IObsoleteSoftwareProjectTranslator) &&
                instrumentFamily == InstrumentFamilies.EurotestAtXa)
            {
                // Uses the same id translator dependency as the current-family project
                // translators, but is reached through IObsoleteSoftwareProjectTranslator.
                return new ObsoleteEurotestAtXaProjectCreatorRepository(GetObject<IObjectIdTranslatorRepository>()) as T;
            }

            return null;
        }

        /// <summary>
        /// Only the Eurolink text file combined with IObsoleteSoftwareRawDataParser is handled.
        /// Every other file type or interface returns null.
        /// </summary>
        public T GetObsoleteSoftwareObject<T>(ImportingFileTypeEnum importingFileType) where T : class
        {
            if (typeof(T) == typeof(IObsoleteSoftwareRawDataParser) &&
                importingFileType == ImportingFileTypeEnum.EurolinkTxtFile)
            {
                // The parser receives a new file reader from GetObject for the file access it
                // needs.
                return new EuroLinkRawDataParser(GetObject<IInstrumentFile>()) as T;
            }

            return null;
        }
    }
}
