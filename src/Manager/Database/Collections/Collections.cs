using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Manager.Database.StructureDefinition;
using Manager.Database.StructureDefinition.Autotests;
using System.Xml.Linq;
using System.IO;
using System.Security;
using PhyInterface.BaseStructures;
using Manager.Database.AutotestDef;
using Manager.Database.GUIDataHelper;
namespace Manager.Database.Collections
{
    public class Collections
    {
        /* @DESCRIPTION Speichert das aktuelle XML Dokument mit den Autotestsequenzen
        */
        private static XDocument XmlAutotestFile;
        /* @DESCRIPTION Logische Abbildung der Autotestsequenzen des MachineManager, das enthalten ist das <Sequences>-Xmlelement */
        public static List<AutoSequence> AutoSequences
        {
            get
            {
                if (autoSequences == null)
                {
                    autoSequences = loadAutoSequences(FilePathAutotestsTemp);
                }
                return autoSequences;
            }
            set
            {
                autoSequences = value;
            }
        }
        /* @DESCRIPTION Erkennt ein Collection-Objekt, ob temporäre Daten in diesem enthalten sind.
        */
        public bool IsTempFile
        {
            get;
            set;
        }
        private static readonly string UserDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MachineManager");
        private static string FilePathAutotestsTemp = Path.Combine(UserDataFolder, "AutotestsTemp.SManager");
        private static List<AutoSequence> autoSequences;

        /// <summary>
        /// &Ouml;ffnet ein Autotestfile und bringt alle Autotests in die interne Collectionensstruktur.
        /// </summary>
        /// <param name="file">Der Pfad des Autotesfiles, das ge&ouml;ffnet werden soll.</param>
        /// <returns>Collectionen des Autotestfiles, das ge&ouml;ffnet wurde.</returns>
        public static List<AutoSequence> loadAutoSequences(string file)
        {
            if (!string.IsNullOrEmpty(file))
            {
                try
                {
                    if (!File.Exists(file)) // Datei Neu anlegen, wenn sie nicht existiert
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(file));

                        XDocument document = new XDocument();
                        XElement elSequences = new XElement("Sequences");
                        document.Add(elSequences);
                        document.Save(file);
                    }
                }
                catch (Exception ex)
                {
                    NLog.LogManager.GetCurrentClassLogger().Error("Fehler beim Speichern: ", ex);
                    return null;
                }
                return LoadInternSequences(file);
            }
            else
            {
                return new List<AutoSequence>();
            }
        }

        /// <summary>
        /// &Ouml;ffnet ein Autotestfile und bringt alle Autotests in die interne Collectionensstruktur.
        /// </summary>
        /// <param name="path">Der Pfad des Autotesfiles, das ge&ouml;ffnet werden soll.</param>
        /// <returns>Collectionen des Autotestfiles, das ge&ouml;ffnet wurde.</returns>
        private static List<AutoSequence> LoadInternSequences(string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path))
                {
                    XmlAutotestFile = XDocument.Load(path);
                }
                else
                {
                    XmlAutotestFile = new XDocument();
                }

                return ConvertXmlSequencesToCollections();
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error("Fehler beim Laden: ", ex);
                return new List<AutoSequence>();
            }
        }

        /// <summary>
        ///     Speichern der Datenbank per Automat
        /// </summary>
        public static void Save()
        {
            if (string.IsNullOrEmpty(FilePathAutotestsTemp))
            {
                FilePathAutotestsTemp = Path.Combine(UserDataFolder, "AutotestsTemp.SManager");
            }
            Save(FilePathAutotestsTemp, autoSequences);
        }

        /// <summary>
        /// Speichert die Autotestcollection in die angegebene Datei.
        /// </summary>
        /// <param name="filePath">Die Datei in die gespeichert werden soll.</param>
        public static void Save(string filePath, List<AutoSequence> sequences)
        {
            XDocument document = new XDocument();
            XElement root = new XElement("Sequences"); //Hauptelement der xml datei

            document.Add(root);
            foreach (AutoSequence sequence in sequences)
            {
                WriteSequence(root, sequence);
            }
            if (!string.IsNullOrEmpty(filePath))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                if (!Directory.Exists(fileInfo.DirectoryName))
                {
                    DirectoryInfo directoryInfo = Directory.CreateDirectory(fileInfo.DirectoryName);
                }
                document.Save(filePath);
            }
        }
        /// <summary>
        /// Hilfsfunktion zum Speichern einer Sequenz mit ihren Kopfdaten und Sequenzschritten.
        /// </summary>
        /// <param name="parent">Das Eltern-XML-Element.</param>
        /// <param name="sequence">Die Sequenz, die gespeichert werden soll.</param>
        private static void WriteSequence(XElement parent, AutoSequence sequence)
        {
            XElement current = new XElement("Sequence", new XAttribute("ID", sequence.ID));
            parent.Add(current);
            bool isGlobal = sequence.IsGlobal;
            current.Add(new XElement("Header",
                new XElement("ID", sequence.UserMode.ToString()),
                new XElement("Name", sequence.Name),
                new XElement("Description", sequence.Description),
                new XElement("PackageName", sequence.PackageName != null ? sequence.PackageName.Replace(UserDataFolder, "") : ""),
                new XElement("Global", isGlobal.ToString())));
            XElement steps = new XElement("Sequencesteps");
            current.Add(steps);
            WriteSequenceSteps(steps, sequence.Sequencesteps);
        }
        /// <summary>
        /// Speichert alle Schritte einer Sequenz.
        /// </summary>
        /// <param name="parent">Das Eltern-XML-Element.</param>
        /// <param name="steps">Liste mit Sequenzschritten</param>
        private static void WriteSequenceSteps(XElement parent, ObservableCollection<SequenceStep> steps)
        {
            XElement actual = null;
            int id = 0;
            foreach (SequenceStep step in steps)
            {
                actual = new XElement("Sequencestep", new XAttribute("Index", id));
                actual.SetAttributeValue("Name", step.Name);
                actual.SetAttributeValue("Description", step.Description);
                actual.SetAttributeValue("LinkIsCalculation", step.K_IsLinkCalc);
                actual.SetAttributeValue("Link-Absolute", step.IsLinkAbsolute);
                XElement flowcommands = new XElement("Flowcommands");
                actual.Add(flowcommands);
                writeFlowcommands(flowcommands, step.FlowCommands);
                XElement flowactions = new XElement("Flowactions");
                writeFlowactions(flowactions, step.Actions);
                if (step.Actions.Count == 0 && step.FlowActionsXml != null)
                    flowactions.Add(step.FlowActionsXml.Elements());
                actual.Add(flowactions);
                parent.Add(actual);
                //ID mitzählen.
                id++;
            }
        }
        /// <summary>
        /// Speichert alle Flowactions eines Sequenzschritts.
        /// </summary>
        /// <param name="parent">Das Eltern-XML-Element.</param>
        /// <param name="fas">Liste mit Flowaction</param>
        private static void writeFlowactions(XElement parent, ObservableCollection<FlowAction> fas)
        {
            foreach (FlowAction fa in fas)
            {
                string typeName = fa.Command.GetType().ToString();
                if (typeName == "Manager.Database.StructureDefinition.Autotests.FlowCommand")
                {
                    FlowCommand flowCommand = (FlowCommand)fa.Command;
                    XElement actual = new XElement("Flowaction", new XAttribute("ID", flowCommand.Id));
                    if (flowCommand.Properties != null && flowCommand.Properties.Count != 0)
                    {
                        XElement propertiesValues = new XElement("Properties");
                        foreach (FlowCommandProperty property in flowCommand.Properties)
                        {
                            if (property.Value != null)
                            {
                                propertiesValues.Add(new XElement(property.BindingName.ToString(), property.Value));
                            }
                        }
                        if (propertiesValues.HasElements)
                        {
                            actual.Add(propertiesValues);
                        }
                    }
                    parent.Add(actual);
                }
                else if (typeName == "Manager.Database.GUIDataHelper.ObjectFunctionViewData")
                {
                    ObjectFunctionViewData objectFunction = (ObjectFunctionViewData)fa.Command;
                    XElement actual = new XElement("ObjectFunction", new XElement("FunctionID", objectFunction.FID));
                    WriteObjectFunctionResult(actual, objectFunction);
                    parent.Add(actual);
                }
            }
        }
        /// <summary>
        /// Speichert die Parameter und Ergebnisse einer Objektfunktion.
        /// </summary>
        /// <param name="parent">Das Element der Objektfunktion.</param>
        /// <param name="command">Die Objektfunktion, deren Werte gespeichert werden.</param>
        private static void WriteObjectFunctionResult(XElement parent, ObjectFunctionViewData command)
        {
            XElement parameters = new XElement("Parameters");
            parent.Add(parameters);
            XElement results = new XElement("Results");
            parent.Add(results);
        }
        /// <summary>
        /// Speichert alle Flowcommands eines Sequenzschritts.
        /// </summary>
        /// <param name="parent">Das Element, welchem die Flowcommands hinzugefügt werden.</param>
        /// <param name="fcs">Die Flowcommands die in das Element hinzugefügt werden sollen.</param>
        private static void writeFlowcommands(XElement parent, FlowCommands fcs)
        {
            foreach (FlowCommand fc in fcs)
            {
                if (Enum.IsDefined(typeof(FlowCommandType), fc.CommandType))
                {
                    XElement flowcommand = new XElement("FlowCommand",
                        new XAttribute("ID", fc.Id),
                        new XElement("ActionType", (int)fc.CommandType));
                    if (fc.Properties != null && fc.Properties.Count != 0)
                    {
                        XElement propertiesValues = new XElement("Properties");
                        foreach (FlowCommandProperty property in fc.Properties)
                        {
                            if (property.Value != null)
                            {
                                propertiesValues.Add(new XElement(property.BindingName.ToString(), property.Value));
                            }
                        }
                        if (propertiesValues.HasElements)
                        {
                            flowcommand.Add(propertiesValues);
                        }
                    }
                    parent.Add(flowcommand);
                }
            }
        }
        /// <summary>
        /// Liest alle Sequenzen aus dem geladenen XML Dokument.
        /// </summary>
        /// <returns>Die gelesenen Sequenzen.</returns>
        private static List<AutoSequence> ConvertXmlSequencesToCollections()
        {
            List<AutoSequence> sequences = new List<AutoSequence>();
            if (XmlAutotestFile != null)
            {
                foreach (XElement element in XmlAutotestFile.Descendants("Sequence").ToList())
                {
                    AutoSequence sequence = new AutoSequence(element, UserDataFolder);
                    sequences.Add(sequence);
                }
            }
            return sequences;
        }
    }
}
