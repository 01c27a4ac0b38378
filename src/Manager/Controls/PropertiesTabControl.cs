/*
 * Shows one property page per selected item and rebuilds every page whenever the assigned
 * SelectedProperties raises Changed. OnCreateControl attaches that handler once, and each Changed
 * call reaches OnSelectedNodesChanged. That method disposes the old pages and walks Props.Items,
 * giving each database object that has parameters, and each XML tag element, a tab with a docked
 * PropertiesControl. Object pages go to the front and tag pages to the back, and the last tab ends
 * up selected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Manager.DevHelper;
using Manager.Util;

namespace Manager.Controls
{
    /// <summary>
    /// The Properties tab control.
    /// </summary>
    public class PropertiesTabControl : XtraTabControl
    {
        /// <summary>
        /// The related SelectedProperties.
        /// </summary>
        public SelectedProperties props;

        /// <summary>
        /// Initializes a new instance of the PropertiesTabControl class.
        /// </summary>
        public PropertiesTabControl()
        {
            // no code to support designer
        }

        /// <summary>
        /// Gets or sets the SelectedProperties.
        /// </summary>
        public SelectedProperties Props
        {
            get
            {
                return this.props;
            }

            // The setter only swaps the reference, because the Changed handler is attached in
            // OnCreateControl to whatever instance is set at that moment. Props must therefore be
            // set before the control is created, since a null Props there throws when subscribing.
            set
            {
                this.props = value;
            }
        }

        /// <summary>
        /// Overrides base OnCreateControl.
        /// </summary>
        protected override void OnCreateControl()
        {
            this.BeginUpdate();

            base.OnCreateControl();

            this.Props.Changed += new ChangedEventHandler(this.SelectedProperties_Changed);

            this.EndUpdate();
        }

        /// <summary>
        /// Overrides base Dispose.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.props != null)
            {
                this.props.Changed -= new ChangedEventHandler(this.SelectedProperties_Changed);
            }

            base.Dispose(disposing);
        }

        private void SelectedProperties_Changed(object sender, EventArgs e)
        {
            this.OnSelectedNodesChanged();
        }

        private void OnSelectedNodesChanged()
        {
            XtraTabPage page = null;
            PropertiesControl control = null;

            this.BeginUpdate();

            try
            {
                // clear all previous controls and tabs
                foreach (XtraTabPage page1 in this.TabPages.ToList())
                {
                    // Looping over a ToList copy keeps the loop valid if disposing a page alters
                    // TabPages, and Clear then empties whatever remains.
                    page1.Dispose();
                }

                this.TabPages.Clear();

                if (this.Props != null)
                {
                    foreach (object element in this.Props.Items)
                    {
                        if (element != null)
                        {
                            // The type comparison is exact, so subclasses of SelectedObject or
                            // XElement get no page, and null items and other types are skipped.
                            if (element.GetType().Equals(typeof(Database.SelectedObject)))
                            {
                                Database.SelectedObject selectedObject = (Database.SelectedObject)element;
                                // Objects whose definition holds no parameters get no tab at all.
                                if ((selectedObject.ShownObjectDefinition as InterLayer.DBParameters.DataSets.DataBaseBase.DataBaseBaseObject).Parameters.Count > 0)
                                {
                                    page = new XtraTabPage();
                                    page.Name = selectedObject.TvData.Name;
                                    page.Text = page.Name;
                                    page.Image = AppUtility.StructureImageHelper.GetImage(typeof(Database.TVDStructureObject), (selectedObject.ShownObjectDefinition as InterLayer.DBParameters.DataSets.DataBaseBase.DataBaseBaseObject).Id);

                                    control = new PropertiesControl();
                                    control.SelectedPageGroup = selectedObject;
                                    control.Dock = DockStyle.Fill;
                                    control.Update();
                                    page.Controls.Add(control);
                                    // Object pages are inserted at the front and tag pages
                                    // appended, so for Items [A, B, T], with A and B objects and T
                                    // a tag, the tab order is B, A, T.
                                    this.TabPages.Insert(0, page);
                                }
                            }
                            else if (element.GetType().Equals(typeof(System.Xml.Linq.XElement)))
                            {
                                System.Xml.Linq.XElement opcTagElement = (System.Xml.Linq.XElement)element;

                                page = new XtraTabPage();
                                page.Name = opcTagElement.Element(MStructure.Name.StringValue) != null ? opcTagElement.Element(MStructure.Name.StringValue).Value : string.Empty;
                                page.Text = page.Name;

                                control = new PropertiesControl();

                                // The tag element is written into the page group the new control
                                // already holds, instead of assigning a SelectedPageGroup as the
                                // object branch does.
                                control.SelectedPageGroup.TvData.Element = opcTagElement;

                                control.Dock = DockStyle.Fill;

                                page.Controls.Add(control);

                                this.TabPages.Add(page);
                            }
                        }
                    }

                    // select the last added
                    if (this.TabPages.Count != 0)
                    {
                        // With only objects A then B the pages are B, A, so the first selected
                        // object is shown, while any tag page makes the last tag current.
                        this.SelectedTabPage = this.TabPages.Last();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception stops the rebuild and keeps the pages added so far, and it is
                // logged and echoed to the console rather than rethrown.
                MLogger.WriteError("ProeprtiesTab: Can not generate Properties window -->" + e.Message);
                Console.WriteLine("ProeprtiesTab: Can not generate Properties window");
            }
            finally
            {
                // This runs even on failure, so the BeginUpdate at the top is always balanced.
                this.EndUpdate();
            }
        }
    }
}
