/*
 * Represents one autotest as an ordered Steps collection framed by a HeaderStep and a FooterStep,
 * and turns it into the XML layout shown in the class summary. Name, Description and Image are all
 * read from the first HeaderStep in Steps. ToXML writes the header step, a properties block, the
 * middle steps and the footer step, and builds a uBasic code text from the same steps. A new
 * instance has an empty Steps, and ToXML fails unless a HeaderStep and a FooterStep are present,
 * e.g. after CreateInitialSteps. DeepCopy produces an independent step list but shares the
 * template reference.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Text;
using System.ComponentModel;
using Manager.Util;
using Manager.Database.Autotests;

namespace Manager.Database.Autotests
{
    /// <summary>
    ///  Where the code look like:
    ///  &lt;Autotest Id="9f817441-ef96-4ead-a8b4-53cb03482aa9"&gt;
    ///  &lt;AT_Properties&gt;
    ///  &lt;AT_Property AT_Type="ATProp_Lock"&gt;False&lt;/AT_Property&gt;
    ///  &lt;AT_Property AT_Type="ATProp_Readonly"&gt;False&lt;/AT_Property&gt;
    ///  &lt;AT_Property AT_Type="ATProp_ShortcutCode"&gt;0x111&lt;/AT_Property&gt;
    ///  &lt;/AT_Properties&gt;
    ///  
    ///  &lt;AT_Steps&gt;
    ///   &lt;AT_Step Position="0" Uid="d705d60b-1540-11e0-b60c-002421f01e32"&gt;&lt;![CDATA[&lt;ABlVersion Major="1" Minor="0" /&gt;&lt;HeaderStepMeta Name="Direct Measurement" Description="Direct Measurement"&gt;&lt;Image Type="DirectMeasurement" /&gt;&lt;/HeaderStepMeta&gt;]]&gt;&lt;/AT_Step&gt;
    /// ....
    ///</summary>
    [Serializable]
    public partial class Autotest : IAutotestTreeListItem, INotifyPropertyChanged, IDisposable
    {
        public AutotestTemplate AutotestTemplate { get; private set; }        
        /// <summary>
        /// Used only by DeepCopy, which fills every field itself; Steps stays null until that
        /// happens.
        /// </summary>
        private Autotest()
        {
        }

        /// <summary>
        /// Creates an empty step list and a fresh unique Id; the header and footer steps are added
        /// separately by CreateInitialSteps.
        /// </summary>
        public Autotest(AutotestTemplate template, string parentid)
        {
            Steps = new Steps();
            ParentId = parentid;
            Id = IdGenerator.CreateUniqueId();
            AutotestTemplate = template;           
        }              

        public bool Lock { get; set; }
        public bool Readonly { get; set; }
        public bool IsLoading { get; set; }

        public string Id { get; set; }


        public string ParentId { get; set; }

        public int Index { get; set; }
        public Steps Steps { get; set; }

        public string UBasicCode { get; set; }

        /// <summary>
        /// Starts empty, so a shortcut is written as empty text until one is assigned.
        /// </summary>
        private string shortCutCode = "";
        public string ShortcutCode
        {
            get
            {
                return shortCutCode;
            }
            // Raises PropertyChanged on every assignment, even when the value is unchanged.
            set
            {
                shortCutCode = value;
                OnPropertyChanged("ShortcutCode");
            }
        }

        /// <summary>
        /// Reading returns "" when Steps is null or holds no HeaderStep, but writing in either of
        /// those cases throws, even though the message says only "Steps Null".
        /// </summary>
        public string Name
        {
            get
            {
                if (Steps != null)
                {
                    var headerStep = (Steps.FirstOrDefault(i => i is HeaderStep)) as HeaderStep;
                    if (headerStep != null)
                        return headerStep.Name;
                }
                return "";
            }
            set
            {
                if (Steps != null)
                {
                    var headerStep = (Steps.FirstOrDefault(i => i is HeaderStep)) as HeaderStep;
                    if (headerStep != null)
                    {
                        headerStep.Name = value;
                        return;
                    }
                }
                throw new Exception("Steps Null");
            }
        }

        /// <summary>
        /// Read-only, with the same "" fallback as Name.
        /// </summary>
        public string Description
        {
            get
            {
                if (Steps != null)
                {
                    var headerStep = (Steps.FirstOrDefault(i => i is HeaderStep)) as HeaderStep;
                    if (headerStep != null)
                        return headerStep.Description;
                }
                return "";
            }
        }

        /// <summary>
        /// Gets the Image for display in UI.
        /// </summary>
        public ImageName Image
        {
            // Unlike Name and Description, this falls back to null rather than an empty value.
            get
            {
                if (Steps != null)
                {
                    var headerStep = (Steps.FirstOrDefault(i => i is HeaderStep)) as HeaderStep;
                    if (headerStep != null)
                        return headerStep.Image;
                }
                return null;
            }
        }

        public XElement ToXML()
        {            
            StringBuilder stringBuilder = new StringBuilder();
            // Append returns the same builder, so builder and stringBuilder are one object; the
            // code text always begins with XML_HEADER.
            StringBuilder builder = stringBuilder.Append(StructureCommon.XML_HEADER);
            XElement result = new XElement(Manager.Util.MStructure.Autotest.ToString(), new XAttribute(MStructure.Id.ToString(), Id));
            try
            {
                int j = 0;
                // First throws when there is no HeaderStep; that exception is wrapped below. The
                // header step is written with position 0.
                var headerStep = Steps.First(ii => ii is HeaderStep) as HeaderStep;
                // Header Step is the first step 
                result.Add(StepAdapter.ToXML(headerStep, j));
                builder.Append(StepAdapter.ToString(headerStep, j));

                XElement propertiesElement = new XElement(Manager.Util.MStructure.AT_Properties.ToString());
                propertiesElement.Add(new XElement(Manager.Util.MStructure.AT_Property.ToString(),
                    new XAttribute(Manager.Util.MStructure.AT_Type.ToString(), MStructure.ATProp_Lock.ToString()), Lock.ToString()));
                propertiesElement.Add(new XElement(Manager.Util.MStructure.AT_Property.ToString(),
                    new XAttribute(Manager.Util.MStructure.AT_Type.ToString(), MStructure.ATProp_Readonly.ToString()), Readonly.ToString()));
                propertiesElement.Add(new XElement(Manager.Util.MStructure.AT_Property.ToString(),
                    new XAttribute(Manager.Util.MStructure.AT_Type.ToString(), MStructure.ATProp_ShortcutCode.ToString()), ShortcutCode));
                result.Add(propertiesElement);

                // Middle steps keep their collection order and are numbered from 1, e.g. three
                // middle steps get positions 1, 2 and 3.
                var atSteps = from s in Steps where !(s is HeaderStep) && !(s is FooterStep) select s;
                XElement stepsElement = new XElement(Manager.Util.MStructure.AT_Steps.ToString(), "");
                j = 1;
                foreach (var step in atSteps)
                {
                    stepsElement.Add(StepAdapter.ToXML(step, j));
                    // For each middle step the code text gets a comment line with its position,
                    // then its positioned text, then XML_FOOTER, so XML_FOOTER is appended once
                    // per middle step.
                    builder.Append(string.Format("<!-- Uid: {0} {1} -->\n", j, StepAdapter.ToString(step)));

                    builder.Append(StepAdapter.ToString(step, j));
                    builder.Append(StructureCommon.XML_FOOTER);
                    j++;
                }

                // The footer step is always written at position 2, whatever the number of middle
                // steps; with three middle steps it shares position 2 with the second one.
                j = 2; // Index 2 !!!! Important                
                result.Add(stepsElement);

                var footerStep = Steps.First(i => i is FooterStep) as FooterStep;
                result.Add(StepAdapter.ToXML(footerStep, j));
                builder.Append(StepAdapter.ToString(footerStep, j));
                builder.Append("");
                builder.Append("");
                // The whole accumulated code text is stored only in this element; the UBasicCode
                // property is not updated.
                result.Add(new XElement(Manager.Util.MStructure.AT_uBasicCode.ToString(), builder.ToString()));
            }
            catch (Exception f)
            {
                // Any failure, including a missing header or footer step, is rethrown with the
                // original as the inner exception.
                throw new Exception("Autotest has problems", f);
            }
            return result;
        }

        /// <summary>
        /// Keeps the same Id unless createNewUniqueId is true. Lock, Readonly, Index and UBasicCode
        /// are not carried over. Each step is copied in order through its own DeepCopy.
        /// </summary>
        public IAutotestTreeListItem DeepCopy(bool createNewUniqueId = false)
        {
            Autotest different = new Autotest();
            different.ParentId = ParentId;
            different.AutotestTemplate = AutotestTemplate;
            different.Id = Id;
            different.ShortcutCode = ShortcutCode;

            if (createNewUniqueId)
                different.Id = IdGenerator.CreateUniqueId();

            different.Steps = new Steps();
            foreach (var el in Steps)
            {
                different.Steps.Add(el.DeepCopy());
            }
            return different;
        }


        #region Member of Interface INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Lets derived classes raise the event with arguments they have already built.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// String overload used by the ShortcutCode setter.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion


        /// <summary>
        /// Only drops the template reference; Steps and its contents are left untouched.
        /// </summary>
        public void Dispose()
        {
            if (AutotestTemplate != null)
                AutotestTemplate = null;
        }

        /// <summary>
        /// Create the HeaderStep and FooterStep of the Autotest  
        /// </summary>
        public void CreateInitialSteps()
        {
            // Header Step is the first step 
            Steps.Add(new HeaderStep(this));

            // Added after the header, so a fresh autotest holds exactly two steps, with the header
            // first.
            var footerStep = new FooterStep(this);
            Steps.Add(footerStep);
        }
    }
}
