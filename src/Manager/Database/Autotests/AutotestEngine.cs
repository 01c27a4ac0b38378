/*
 * Defines the header and footer steps that bracket an autotest's ordinary steps. Each can be built
 * empty, attached to its owning autotest, or rebuilt from an XML element. Each writes itself back
 * to XML as a name plus a list of commands, and emits UBasic text that starts with "goto STEP_"
 * followed by every command's code. HeaderStep also carries an optional description and an image
 * read from the template's file archive.
 */
using Manager.Util;
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace Manager.Database.Autotests
{
    /// <summary>
    /// The class that represents an Header of the Autotest XML
    /// </summary>
    [Serializable]
    public class HeaderStep : Step
    {
        #region CTOR

        /// <summary>
        /// Default Constructor
        /// </summary>
        public HeaderStep(Autotest autotest, bool allowdrag = false) : base(true)
        {
            // A new header gets the localized default name and is not draggable unless the caller
            // asks.
            Name = Properties.Resources.Header;
            AllowDrag = allowdrag;
            iAutotestItem = autotest;
        }
        /// <summary>
        /// XML Constructor
        /// </summary>
        /// <param name="xElement"></param>
        public HeaderStep(Autotest autotest, XElement xElement) : this(autotest, true)
        {
            // Replaces the default name set by the chained constructor; a missing element casts to
            // null.
            Name = (string)xElement.Element(MStructure.Name.ToDescription());
            // Description is only assigned when its element exists, so it otherwise stays null.
            if (xElement.Element(MStructure.AT_Description.ToDescription()) != null)
            {
                Description = (string)xElement.Element(MStructure.AT_Description.ToDescription());
            }
            if (xElement.Element(MStructure.AT_Image.ToDescription()) != null)
            {
                // The element's text is used as the entry name in the archive. Image is assigned
                // before the bitmap is read, so a failed read leaves a fresh ImageName without
                // stream or name instead of null.
                try
                { Image = new ImageName(); Image.rStream = new System.Drawing.Bitmap(autotest.AutotestTemplate.FileArchiveInfo.GetStream((string)xElement.Element(MStructure.AT_Image.ToDescription()))); Image.rName = (string)xElement.Element(MStructure.AT_Image.ToDescription()); }
                catch { }
            }
            // Commands are loaded last, after name, description and image.
            this.Commands.LoadCommands(xElement.Element(MStructure.AT_Commands.ToDescription()));
        }

        #endregion CTOR

        #region Attributes

        /// <summary>
        /// Description of the <see cref="Autotest"/>
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Image Name of Autotest Image
        /// </summary>
        public ImageName Image
        {
            get;
            set;
        }

        #endregion Attributes

        #region Methods

        public override XElement ToXML(int index)
        {
            // SetElementValue skips or removes a child whose value is null, so a null description
            // produces no description element.
            XElement mItem = new XElement(MStructure.AT_Header.ToDescription(), "");
            mItem.SetElementValue(MStructure.AT_Name.ToDescription(), this.Name);
            mItem.SetElementValue(MStructure.AT_Description.ToDescription(), this.Description);
            // The image is saved by name only; the bitmap itself stays in the archive.
            if (this.Image != null)
            {
                mItem.SetElementValue(MStructure.AT_Image.ToDescription(), this.Image.rName);
            }
            var commands = new XElement(MStructure.AT_Commands.ToDescription(), "");
            // Each command is serialized with its position, so the XML order matches the Commands
            // order.
            for (int i = 0; i < this.Commands.Count; i++)
            {
                commands.Add(this.Commands[i].ToXML(i));
            }
            mItem.Add(commands);
            return mItem;
        }

        /// <summary>
        /// Return formated and valid Ubasic Code.
        /// </summary>
        /// <returns></returns>
        public override string ToUBasicCode(int stepIndex)
        {
            var strBuilder = new System.Text.StringBuilder();
            // Append returns the same StringBuilder, so mBuilder and strBuilder are one object and
            // the return includes every command.
            var mBuilder = strBuilder.Append("goto STEP_");
            for (int i = 0; i < this.Commands.Count; i++)
            {
                // Each command's UBasicCode is a format string taking the command index as {0} and
                // the step index as {1}. For stepIndex 3 and two commands, the text is "goto
                // STEP_" plus command 0 formatted with (0, 3), then command 1 with (1, 3). With no
                // commands only "goto STEP_" is returned.
                strBuilder.Append(string.Format(Commands[i].UBasicCode, i, stepIndex));
            }
            return mBuilder.ToString();
        }

        #endregion Methods
    }

    /// <summary>
    /// The class that represents an Footer of the Autotest XML
    /// </summary>
    [Serializable]
    public class FooterStep : Step, INotifyPropertyChanged
    {
        #region CTOR

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FooterStep(Autotest item, bool allowdrag = false) : base(true)
        {
            Name = Properties.Resources.Footer;
            AllowDrag = allowdrag;
            iAutotestItem = item;
        }

        /// <summary>
        /// XML Constructor
        /// </summary>
        /// <param name="xElement"></param>
        public FooterStep(Autotest item, XElement xElement) : base(item, xElement)
        {
            // The base XML constructor runs first; the name is then reset, so a name stored in the
            // XML is not kept.
            Name = Properties.Resources.Footer;
            AllowDrag = true;
            iAutotestItem = item;
        }

        #endregion CTOR

        #region Methods

        public override XElement ToXML(int index)
        {
            // Unlike the header, the footer writes no description or image.
            XElement mItem = new XElement(MStructure.AT_Footer.ToDescription(), "");
            mItem.SetElementValue(MStructure.AT_Name.ToDescription(), this.Name);
            var commands = new XElement(MStructure.AT_Commands.ToDescription(), "");
            for (int i = 0; i < this.Commands.Count; i++)
            {
                commands.Add(this.Commands[i].ToXML(i));
            }
            mItem.Add(commands);
            return mItem;
        }

        /// <summary>
        /// Return formated and valid Ubasic Code.
        /// </summary>
        /// <returns></returns>
        public override string ToUBasicCode(int stepIndex)
        {
            var strBuilder = new System.Text.StringBuilder();
            // Same format-string scheme as the header: {0} is the command index and {1} the step
            // index.
            var mBuilder = strBuilder.Append("goto STEP_");
            for (int i = 0; i < this.Commands.Count; i++)
            {
                strBuilder.Append(string.Format(Commands[i].UBasicCode, i, stepIndex));
            }
            return mBuilder.ToString();
        }

        #endregion Methods
    }
}
