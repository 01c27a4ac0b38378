/*
 * Exercises project handling against the schema database and the shared InterLayer state. Most
 * tests start from SavedProject, which selects a child region, builds a four-level structure and
 * saves it to its zip-backed file. Some tests reopen that file through ListTreeViewData with a
 * ZipFileInfo to check round trips, checksum refusal, stored property values and failing saves.
 * Others bind the project to a DevExpress TreeList to drive the copy, paste and drag helpers.
 * Static state such as SelectedDataHelper's copied node and the current culture is restored in
 * finally blocks, while the remaining tests call the uBasic formula implementations and the
 * autotest template and step classes directly.
 */
using System;
using System.IO;
using System.Linq;
using basic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Statuses;
using Ionic.Zip;
using Manager.Database;
using Manager.Database.Autotests;
using Manager.Database.Exceptions;
using Manager.Database.GUIDataHelper;
using Manager.Database.uBasic;
using Manager.DevHelper;
using Manager.Util;
using Xunit;
using static InterLayer.InterLayer;

namespace Manager.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// Points the process at the schema folder and makes the first child of the master region
        /// with the given id (1000 by default) the current region. First throws if no master region
        /// has that id, and ChildRegions[0] throws if it has no child. ReportTests also calls this
        /// before building its projects.
        /// </summary>
        internal static DataBaseRegion ChildRegion(int masterRegionId = 1000)
        {
            // Set before any region lookup so that relative paths resolve from the schema folder.
            Environment.CurrentDirectory = Schema.Folder;
            var region = (DataBaseRegion)IntLayer.DbRegions.First(r => r.Id == masterRegionId).ChildRegions[0];
            AppUtility.Constants.SetCurrentRegion(region);
            return region;
        }

        /// <summary>
        /// Creates a structure object with a fresh unique key under parentId, typed by the base
        /// object found by name, and builds its XML element before adding it, so the object enters
        /// the project with its element in place.
        /// </summary>
        private static TVDStructureObject AddObject(ListTreeViewData project, string baseObject, string parentId, string name)
        {
            var so = new TVDStructureObject(DatabaseUtils.GetUniqueKey(), parentId) { ObjectID = IntLayer.DbBaseObjects.GetByName(baseObject).Id, Name = name };
            so.CreateXMLElement();
            project.Add(so);
            return so;
        }

        /// <summary>A new project with an installation, a board, a circuit and a socket, saved to its file.</summary>
        internal static ListTreeViewData SavedProject(int masterRegionId = 1000)
        {
            // Region and working directory are chosen before the datasource is created.
            ChildRegion(masterRegionId);
            var project = DatasourceHelper.NewDatasource();
            // SavedProject passes "-1" as the parent for the installation, the top of its tree.
            var installation = AddObject(project, "Installation", "-1", "House");
            // Each object goes under the one before, giving the chain House, Board 1, Kitchen,
            // Socket 1 that later tests find by name.
            var board = AddObject(project, "DistributionBoard", installation.Id, "Board 1");
            var circuit = AddObject(project, "Circuit", board.Id, "Kitchen");
            AddObject(project, "Socket", circuit.Id, "Socket 1");
            // Writes the project to the file named by FileArchiveInfo, which the reopening tests
            // read back from disk.
            project.Save();
            return project;
        }

        /// <summary>
        /// Flattens the structure objects into Id|ParentID|ObjectID|Name entries joined by
        /// semicolons. Sorting by Id makes the comparison independent of list order. For example,
        /// the installation gives "&lt;its id&gt;|-1|&lt;its object id&gt;|House".
        /// </summary>
        private static string Describe(ListTreeViewData project)
        {
            return string.Join(";", project.OfType<TVDStructureObject>().OrderBy(x => x.Id).Select(x => x.Id + "|" + x.ParentID + "|" + x.ObjectID + "|" + x.Name));
        }

        [Fact]
        public void Project_MadeSavedAndReopened_HasSameTree()
        {
            var project = SavedProject();

            // A new FileInfo on the saved path makes the tree come from disk rather than from the
            // project object in memory.
            var reopened = new ListTreeViewData(new ZipFileInfo(new FileInfo(project.FileArchiveInfo.FileInfo.FullName)));

            // Installation, board, circuit and socket, with nothing added or lost.
            Assert.Equal(4, reopened.OfType<TVDStructureObject>().Count());
            // Ids, parents, object types and names must all match one for one.
            Assert.Equal(Describe(project), Describe(reopened));
        }

        [Fact]
        public void Project_ChangedOutsideTheProgram_IsRefusedByChecksum()
        {
            string file = SavedProject().FileArchiveInfo.FileInfo.FullName;
            using (var zip = ZipFile.Read(file))
            {
                // Only the FileStructure entry is rewritten, with the circuit renamed; the rest of
                // the archive stays as saved.
                var entry = zip["FileStructure"];
                string text;
                using (var reader = new StreamReader(entry.OpenReader()))
                    text = reader.ReadToEnd();
                zip.UpdateEntry("FileStructure", text.Replace("Kitchen", "Kitchen2"));
                zip.Save();
            }

            // The altered content no longer matches what was stored at save time, so construction
            // must throw DbPrintReadingException rather than open the project.
            Assert.Throws<DbPrintReadingException>(() => new ListTreeViewData(new ZipFileInfo(new FileInfo(file))));
        }

        [Fact]
        public void Paste_OfCircuit_AllowedOnlyUnderParentTheRulesName()
        {
            // The region object is needed for AllowPaste; SavedProject selects the same region
            // again.
            var region = ChildRegion();
            var project = SavedProject();
            // With Id and ParentID as key fields, the TreeList builds nodes that mirror the
            // project tree, so FindNodeByFieldValue can locate each entry.
            var tree = new TreeList { KeyFieldName = "Id", ParentFieldName = "ParentID", DataSource = project };
            // Pairs the project entry with a given Name with its tree node; Single throws if the
            // name is missing or repeated.
            Func<string, NodeOf> at = name => new NodeOf(tree, project.Single(x => x.Name == name));
            // The circuit becomes the copied node that every AllowPaste call below is judged
            // against.
            SelectedDataHelper.SetCopiedNode(region, tree, at("Kitchen").Node);
            try
            {
                // A circuit may be pasted under the board, but not under the installation above it
                // or the socket below it.
                Assert.True(SelectedDataHelper.AllowPaste(region, at("Board 1").Data, at("Board 1").Node));
                Assert.False(SelectedDataHelper.AllowPaste(region, at("House").Data, at("House").Node));
                Assert.False(SelectedDataHelper.AllowPaste(region, at("Socket 1").Data, at("Socket 1").Node));
                // The same board target, judged for the child region of master region 65539, must
                // refuse the paste.
                var otherRegion = (DataBaseRegion)IntLayer.DbRegions.First(r => r.Id == 65539).ChildRegions[0];
                Assert.False(SelectedDataHelper.AllowPaste(otherRegion, at("Board 1").Data, at("Board 1").Node));
            }
            finally
            {
                // Runs even when an assertion fails, so no copied node is left in the static
                // helper for later tests.
                SelectedDataHelper.ClearCopiedData();
            }
        }

        /// <summary>
        /// Holds a project entry together with the TreeList node whose Id field equals the entry's
        /// Id.
        /// </summary>
        private class NodeOf
        {
            public readonly Manager.Database.Interfaces.ITreeViewData Data;
            public readonly TreeListNode Node;

            public NodeOf(TreeList tree, Manager.Database.Interfaces.ITreeViewData data)
            {
                Data = data;
                Node = tree.FindNodeByFieldValue("Id", data.Id);
            }
        }

        [Fact]
        public void PropertyEdit_SavedIntoProject_IsReadBackOnReopen()
        {
            var project = SavedProject();
            var kitchen = project.Single(x => x.Name == "Kitchen");
            var selected = new SelectedObject { TvData = kitchen, ShownObjectDefinition = IntLayer.DbBaseObjects.GetById(kitchen.ObjectID), DatasourceTV = project };
            // Single throws unless the circuit's definition has exactly one parameter named
            // RatedCurrent.
            var rated = ParameterHelper.getParameterCollection(selected).Single(x => x.ParameterDefinition.Name == "RatedCurrent");

            // Writes the text into the circuit's XML. The Save that follows is what puts it into
            // the file that the reopened project reads.
            selected.SaveToXML("20 A", rated.ParameterDefinition.Id);
            project.Save();
            var reopened = new ListTreeViewData(new ZipFileInfo(new FileInfo(project.FileArchiveInfo.FileInfo.FullName)));
            var again = reopened.Single(x => x.Id == kitchen.Id);
            // The reopened entry is found by the same Id, and its parameters are read from its own
            // XML.
            var read = ParameterHelper.getParameterCollection(new SelectedObject { TvData = again, ShownObjectDefinition = IntLayer.DbBaseObjects.GetById(again.ObjectID) });

            // Matched by parameter definition id and compared as text, unit included.
            Assert.Equal("20 A", read.Single(x => x.ParameterDefinition.Id == rated.ParameterDefinition.Id).Value.ToString());
        }

        [Fact]
        public void PasteAsSame_FromAnotherProject_KeepsIdsUnderTheNewParent()
        {
            var region = ChildRegion();
            // Two separately saved projects, each with its own House, Board 1, Kitchen and Socket
            // 1 under different keys.
            var source = SavedProject();
            var target = SavedProject();
            var tree = new TreeList { KeyFieldName = "Id", ParentFieldName = "ParentID", DataSource = source };
            var kitchen = source.Single(x => x.Name == "Kitchen");
            // The source Kitchen node, with its socket below it, becomes the copied data.
            SelectedDataHelper.SetCopiedNode(region, tree, tree.FindNodeByFieldValue("Id", kitchen.Id));
            try
            {
                var board = target.Single(x => x.Name == "Board 1");
                // With the last argument true, the test expects the pasted objects to keep their
                // source Ids while Kitchen is placed under the target's board.
                target.AddNewRangeRelocate(board, SelectedDataHelper.GetListTreeViewData(), new System.Collections.Generic.HashSet<string>(), true);

                // Kitchen keeps its source Id and now has the target board as its parent.
                Assert.Equal(board.Id, target.Single(x => x.Id == kitchen.Id).ParentID);
                // The socket came along with the circuit and still points to Kitchen's Id.
                Assert.Equal(kitchen.Id, target.Single(x => x.Id == source.Single(s => s.Name == "Socket 1").Id).ParentID);
            }
            finally
            {
                SelectedDataHelper.ClearCopiedData();
            }
        }

        [Fact]
        public void UserList_SavedAndReloaded_BelongsToTheCurrentCulture()
        {
            ChildRegion();
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // The list is saved under a known culture. CurrentCulture belongs to the thread, so
            // the finally block restores it for later tests on the same thread.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            try
            {
                // The schema must contain a parameter named Inspector, or GetByName's result
                // cannot be dereferenced.
                int id = IntLayer.DbParameters.GetByName("Inspector").Id;
                CLists.SaveList(id, new System.ComponentModel.BindingList<StringValue> { new StringValue("J. Smith") });
                // Dropping the cached lists makes the next read of CLists.Parameters load them
                // again. The assertion then sees what SaveList stored, not what was held in
                // memory.
                CLists.Parameters = null;

                // Single requires exactly one en-GB list for the parameter.
                var list = CLists.Parameters.Single(x => x.ParameterId == id && x.Culture.Equals(System.Globalization.CultureInfo.CurrentCulture));
                Assert.Equal("J. Smith", list.Values.Single().SValue);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("1.5 Ohm", GenStatus.SUCCESS)]
        [InlineData("2.5 Ohm", GenStatus.FAILED)]
        public void Formula_SetsResultStatusFromLimit(string measured, GenStatus expected)
        {
            ChildRegion();
            // Both results live in one values collection, which the formula reaches by name
            // through BasicImplementationMvvCollection.
            var values = new ObjectFunctionViewData(1);
            var result = new MvvResult(values) { Name = "#R", Value = new StoredValue(measured) };
            values.Values.Add(result);
            values.Values.Add(new MvvResult(values) { Name = "#Rlim", Value = new StoredValue("2 Ohm") });
            // compare returns 1 when #R is at or below #Rlim, and result_status_set then writes
            // status 0, otherwise 1. For example, 1.5 Ohm against 2 Ohm gives 1, then status 0,
            // expected as SUCCESS; 2.5 Ohm gives status 1, expected as FAILED.
            const string formula = "if compare(\"#R\", \"<=\", \"#Rlim\") = 1 then result_status_set \"#R\", 0 else result_status_set \"#R\", 1";

            // The interpreter runs the uBasic text with the plug-in script module, and the
            // collection connects the formula's names to the results above.
            new Interpreter().Calculate(formula, PluginHandler.ScriptModule, new BasicImplementationMvvCollection(values));

            Assert.Equal(expected, result.Status.Value);
        }

        [Fact]
        public void Download_MergedIntoProject_ByExternalId()
        {
            var project = SavedProject();
            var kitchen = (TVDStructureObject)project.Single(x => x.Name == "Kitchen");
            var download = DatasourceHelper.NewDatasource();
            // A downloaded circuit whose ExternalId equals an existing object's Id is matched to
            // that object, so its Comment should update the existing Kitchen rather than add a
            // second one.
            var known = AddObject(download, "Circuit", "-1", "Kitchen");
            known.ExternalId = kitchen.Id;
            known.Comment = "measured";
            // Garage carries a new key as its ExternalId, so nothing matches it and it is added.
            var added = AddObject(download, "Circuit", "-1", "Garage");
            added.ExternalId = DatabaseUtils.GetUniqueKey();
            var board = project.Single(x => x.Name == "Board 1");

            // The download is merged under Board 1; its root objects are expected to take the
            // board as parent.
            project.AddDownloadedData(board.Id, download, true);

            // kitchen is the same instance held by the project, so its Comment shows that the
            // merge happened in place.
            Assert.Equal("measured", kitchen.Comment);
            Assert.Single(project, x => x.Name == "Kitchen");
            var garage = project.Single(x => x.Name == "Garage");
            // A newly added object takes its ExternalId as its Id.
            Assert.Equal(added.ExternalId, garage.Id);
            Assert.Equal(board.Id, garage.ParentID);
        }

        [Fact]
        public void AutotestTemplate_SavedAndReadBack_KeepsItsFolders()
        {
            ChildRegion();
            var template = new AutotestTemplate();
            template.Header.Name = "Sockets";
            // A folder at the template root, to be written by Save and found again after reading.
            var folder = new AutotestFolder(template, "Kitchen tests", AutotestTemplate.rootId);

            template.Save(new IAutotestTreeListItem[] { folder });
            // Read back from the same file path the save used.
            var read = new AutotestTemplate(template.FileArchiveInfo.file.FullName);

            Assert.Contains(read.TreeViewLinks, x => x is AutotestFolder && ((AutotestFolder)x).Name == "Kitchen tests");
        }

        [Fact]
        public void AutotestTemplate_ReadBack_GivesFooterItsCommandAndCode()
        {
            ChildRegion();
            // Constructed only for what its constructor sets up; the instance itself is discarded.
            new AutotestDataDisplay();
            var template = new AutotestTemplate();
            var autotest = new Autotest(template, AutotestTemplate.rootId);
            // Gives the autotest its initial steps, including the footer step checked below.
            autotest.CreateInitialSteps();
            autotest.Name = "Socket test";
            template.AutotestItems.Add(autotest);

            // The autotest is written through a link at the root; the read template must hold
            // exactly this one autotest.
            template.Save(new IAutotestTreeListItem[] { new AutotestLink(template, autotest.Name, AutotestTemplate.rootId, autotest) });
            var read = new AutotestTemplate(template.FileArchiveInfo.file.FullName).AutotestItems.Single();

            // The footer step must come back with its command list restored from the file,
            // including the command with Id 2016.
            Assert.Contains(read.Steps.OfType<FooterStep>().Single().Commands, x => x.Id == 2016);
            // The autotest's uBasic code must contain the footer start text followed directly by
            // the end-program text.
            Assert.Contains(AutotestDataDisplay.UBasicStartFooter + AutotestDataDisplay.UBasicEndProgram, read.ToXML().Element(MStructure.AT_uBasicCode.ToString()).Value);
        }

        [Fact]
        public void AutotestCommand_Copied_KeepsItsDefinitionIdAndCode()
        {
            // The copy is read through IATCommand, so both values must survive DeepCopy and be
            // visible through the interface.
            IATCommand copy = new ATCSingleTest { Id = 3, UBasicCode = "gosub \"manual_proceed\"" }.DeepCopy();

            Assert.Equal(3, copy.Id);
            Assert.Equal("gosub \"manual_proceed\"", copy.UBasicCode);
        }

        [Fact]
        public void SequenceSteps_InsertedOrCopied_NotifyTheirChanges()
        {
            var steps = new Manager.Database.AutotestDef.SequenceStepCollection();
            steps.Insert(0, new Manager.Database.AutotestDef.SequenceStep());
            // A second collection built from the first one, holding the same step.
            var copy = new Manager.Database.AutotestDef.SequenceStepCollection(steps);
            int changes = 0;
            // Handlers are attached after the Insert and the copy, so only the Name change below
            // is counted.
            steps.CollectionChanged += (sender, e) => changes++;
            copy.CollectionChanged += (sender, e) => changes++;

            steps[0].Name = "Start";

            // The one Name change is expected to raise CollectionChanged in both collections, once
            // each.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void AutotestStep_WithInspection_SavedAndReadBack_KeepsInspectionAndValues()
        {
            ChildRegion();
            new AutotestDataDisplay();
            var autotest = new Autotest(new AutotestTemplate(), AutotestTemplate.rootId);
            var step = new GeneralStep(autotest) { Count = 3 };
            // Command definitions 10 and 7 are looked up in AutotestDataDisplay.Commands, after
            // the AutotestDataDisplay construction above.
            step.Commands.Add(new ATCInspection(AutotestDataDisplay.Commands.GetById(10)) { ComponentId = "12" });
            var flow = new ATCFlowCommand(AutotestDataDisplay.Commands.GetById(7));
            // The flow command's single parameter is set to the inc repeat setting by name.
            flow.Parameters.Single().Value = RepeatSetting.inc.ToString();
            step.Commands.Add(flow);

            // ToXML(1) serialises the step, and the XML constructor rebuilds it for the same
            // autotest.
            var read = new GeneralStep(step.ToXML(1), autotest);

            // The first command must come back as ATCInspection, with its definition Id and
            // component kept.
            var inspection = Assert.IsType<ATCInspection>(read.Commands[0]);
            Assert.Equal(10, inspection.Id);
            Assert.Equal("12", inspection.ComponentId);
            Assert.Equal(RepeatSetting.inc.ToString(), Assert.Single(read.Commands[1].Parameters).Value);
            Assert.Equal(3, read.Count);
        }

        [Fact]
        public void AutotestTemplate_SavedIntoMissingFolder_ReportsFailure()
        {
            ChildRegion();
            var template = new AutotestTemplate();
            // Points the save at a folder named missing inside the schema folder, which the test
            // expects not to exist.
            template.FileArchiveInfo.file = new FileInfo(Path.Combine(Schema.Folder, "missing", "Sockets.atmpx"));

            // Any exception type passes; the next check makes sure no file was left behind at the
            // path.
            Assert.ThrowsAny<Exception>(() => template.Save(new IAutotestTreeListItem[] { new AutotestFolder(template, "Kitchen tests", AutotestTemplate.rootId) }));
            Assert.False(File.Exists(template.FileArchiveInfo.file.FullName));
        }

        [Fact]
        public void UserList_ErasedBeforeListsAreRead_TakesGivenValues_ListlessParameterIsSkipped()
        {
            ChildRegion();
            int id = IntLayer.DbParameters.GetByName("Inspector").Id;
            CLists.SaveList(id, new System.ComponentModel.BindingList<StringValue> { new StringValue("J. Smith") });
            // The cache is dropped, so the EraseList calls below run before the lists are read
            // again.
            CLists.Parameters = null;

            // Inspector's list is expected to end up holding only the given value, replacing the
            // J. Smith saved above.
            CLists.EraseList(id, new[] { "A. Jones" });
            // The test expects Comment to have no list; the call must pass without an exception
            // and without touching other lists.
            CLists.EraseList(IntLayer.DbParameters.GetByName("Comment").Id, new[] { "A. Jones" });

            Assert.Equal("A. Jones", CLists.Parameters.First(x => x.ParameterId == id).Values.Single().SValue);
        }

        [Fact]
        public void Project_SaveFailing_StaysModified()
        {
            var project = SavedProject();
            // GetRandomFileName supplies a folder name that is never created, so writing
            // House.SManager there fails.
            project.FileArchiveInfo.FileInfo = new FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "House.SManager"));
            project.Modified = true;

            // Save must handle the failure without throwing, and Modified must stay true so the
            // unsaved state is not lost.
            project.Save();

            Assert.True(project.Modified);
        }

        [Fact]
        public void Drag_OfCircuit_BeforeCircuitThatFollowsMeasurement_IsAllowed()
        {
            var project = SavedProject();
            var board = project.Single(x => x.Name == "Board 1");
            // A measurement with MeasurementID 5 is added to Board 1 after Kitchen and before
            // Hall, so it lies between the two circuits.
            project.Add(new System.Xml.Linq.XElement(MStructure.Measurement.ToString(), new System.Xml.Linq.XAttribute(MStructure.Id.ToString(), DatabaseUtils.GetUniqueKey()), new System.Xml.Linq.XElement(MStructure.MeasurementID.ToString(), 5)), board);
            AddObject(project, "Circuit", board.Id, "Hall");
            var tree = new TreeList { KeyFieldName = "Id", ParentFieldName = "ParentID", DataSource = project };
            // Every node must be visible, because PrevVisibleNode skips collapsed ones.
            tree.ExpandAll();
            Func<string, TreeListNode> node = name => tree.FindNodeByFieldValue("Name", name);

            // Confirms the setup: the node just before Hall is the measurement, not Kitchen.
            Assert.IsType<TVDMeasurement>(tree.GetDataRecordByNode(node("Hall").PrevVisibleNode));
            // Dropping Kitchen before Hall must give Move even though a measurement precedes Hall.
            Assert.Equal(System.Windows.Forms.DragDropEffects.Move, Manager.Helpers.CopyPasteHelper.GetDragDropEffect(tree, node("Kitchen"), node("Hall"), DragInsertPosition.Before));
        }

        [Fact]
        public void Compare_OfTextsWithOrderingOperator_OrdersThemAsNumbersAre()
        {
            var baseObject = new BasicImplementationBaseObject(null);
            var values = new BasicImplementationMvvCollection(new ObjectFunctionViewData(1));

            // "<" on the signed number texts must give the same pair of results as on the letters,
            // in the base object's compare and in the collection's. For example, 1 < 2 matches "a"
            // < "b".
            Assert.Equal(new[] { baseObject.compare("+1", "<", "+2"), baseObject.compare("+2", "<", "+1") }, new[] { baseObject.compare("a", "<", "b"), baseObject.compare("b", "<", "a") });
            Assert.Equal(new[] { values.compare("+1", "<", "+2"), values.compare("+2", "<", "+1") }, new[] { values.compare("a", "<", "b"), values.compare("b", "<", "a") });
        }

        [Fact]
        public void Formula_WithUnsetRegisterOrUnknownField_GoesOnAndChangesNothing()
        {
            var values = new ObjectFunctionViewData(1);
            values.Values.Add(new MvvResult(values) { Name = "#R", Value = new StoredValue("2 Ohm") });
            var formulas = new BasicImplementationMvvCollection(values);

            // $44, $48 and @2 are never set, and #Missing names no result; the calls must go on
            // without throwing.
            formulas.multiply("$44", "$48", "@2");
            formulas.divide("$44", "$48", "@2");
            formulas.member_set("#Missing", "#R");

            // Two registers that were never set still compare equal.
            Assert.Equal(1, formulas.compare("$44", "==", "$52"));
            Assert.Equal(1, formulas.compare("#R", "==", "@2"));
        }

        [Fact]
        public void EditorRule_ComparingTwoParameters_ComparesTheirValues()
        {
            var values = new ObjectFunctionViewData(1);
            // Each editor wraps a result whose TempValue is the typed text and whose
            // ObjectPresentation is the name compare uses to find it.
            Func<string, string, Controls.Editor.CParameterEditor> editor = (name, value) => new Controls.Editor.CParameterEditor(new MvvResult(values) { Name = name, TempValue = value }, values.Values, 0) { ObjectPresentation = name };
            var rules = new Helpers.BasicInterlayerInterfaceImplMeas(new System.ComponentModel.BindingList<Controls.Editor.CParameterEditor> { editor("R1", "1"), editor("L1", "2") });

            // R1 holds 1 and L1 holds 2, so 1 < 2 gives 1.
            Assert.Equal(1, rules.compare("R1", "<", "L1"));
        }

        [Fact]
        public void TypedText_ForResultWithoutValue_IsKeptAsText()
        {
            var result = new MvvResult(new ObjectFunctionViewData(1));

            // The result has no value definition, so the typed text comes back unchanged as a
            // string.
            Assert.Equal("12.5", MvvResult.parseValueObject("12.5", result));
        }

        [Fact]
        public void Copy_OfStructureObject_LeavesNoMeasurementsInTheCopy()
        {
            var project = SavedProject();
            var kitchen = project.Single(x => x.Name == "Kitchen");
            // Two Measurements blocks, each with a measurement, are added to Kitchen's element.
            kitchen.Element.Add(new System.Xml.Linq.XElement(MStructure.Measurements.ToString(), new System.Xml.Linq.XElement(MStructure.Measurement.ToString())),
                new System.Xml.Linq.XElement(MStructure.Measurements.ToString(), new System.Xml.Linq.XElement(MStructure.Measurement.ToString())));

            // Kitchen is copied under Board 1, and the copy's element must hold no Measurements
            // block.
            var copy = project.CopyData(kitchen, project.Single(x => x.Name == "Board 1"), false);

            Assert.Empty(copy.Element.Descendants(MStructure.Measurements.ToString()));
        }
    }
}
