/*
 * Base of autotest steps: a step holds an ordered command list, is read from and written to XML,
 * and produces uBasic code by formatting each command's code with its own position and the step's
 * index. The element constructor reads name, run count and commands; ToXML writes index, count and
 * commands. Steps is a bindable list of steps.
 */
using InterLayer;
using Manager.Util;
using ResourceDealer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace Manager.Database.Autotests
{
    [Serializable]
    public abstract class Step : IATStep, INotifyPropertyChanged
    {
        #region members

        /// <summary>
        /// 建议使用IAutotestITem
        /// </summary>
        protected IAutotestTreeListItem iAutotestItem;

        /// <summary>
        /// The number of runs of the step, read from and written to the StepCount attribute.
        /// </summary>
        private int count = 0;

        private string name;

        //声明事件委托
        public event PropertyChangedEventHandler PropertyChanged;
        ATCommands commands = new ATCommands();

        #endregion members

        public Step(bool allowdrag = true)
        {
        }

        public Step(Autotest item, bool allowdrag = true)
        {
            commands = new ATCommands();

            count = 0;
            AllowDrag = allowdrag;
            iAutotestItem = item;
        }

        public Step(Autotest autotest, XElement xElement) : this(autotest, true)
        {
            if (xElement == null)
            { throw new NullReferenceException(); }

            {
                if (xElement.Element(XName.Get(MStructure.Name)) != null) { Name = xElement.Element(XName.Get(MStructure.Name)).Value; }
                // Int32.Parse throws on a StepCount that is not an integer, whereas a missing
                // attribute keeps count at 0.
                if (xElement.Attribute(XName.Get(MStructure.StepCount)) != null) { count = Int32.Parse(xElement.Attribute(XName.Get(MStructure.StepCount)).Value); }

                Commands.LoadCommands(xElement.Element(XName.Get(MStructure.AT_Commands)));
            }
        }

        #region properties

        public int Index { get; set; }
        public bool AllowDrag { get; set; }

        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }

        public IAutotestTreeListItem IAutotestItem
        {
            get { return iAutotestItem; }
            protected set { iAutotestItem = value; }
        }

        public ATCommands Commands
        {
            get { return commands; }
            set { commands = value; }
        }

        public bool IsEmpty { get { return commands.Count == 0; } }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        #endregion properties

        public IATStep DeepCopy()
        {
            // MemberwiseClone shares name, count, tree item and subscribed PropertyChanged
            // handlers with the original. Only the command list is new, and it holds the same
            // command objects, so editing a command shows in both steps.
            Step ret = (Step)MemberwiseClone();
            ret.commands = new ATCommands();
            ret.Commands.AddRange(Commands.ToList());
            return ret;
        }


        #region xml操作

        #region InterLayer.IATStep Members

        public virtual XElement ToXML(int stepIndex)
        {
            XElement ret = new XElement(XName.Get(MStructure.AT_step), string.Empty);

            // The index written comes from the caller, not from the Index property.
            ret.SetAttributeValue(XName.Get(MStructure.AT_Index), stepIndex);
            ret.SetAttributeValue(XName.Get(MStructure.StepCount), (Count));
            XElement commandss = new XElement(XName.Get(MStructure.AT_Commands), string.Empty);
            for (int i = 0, j = Commands.Count; i < j; i++)
            {
                // Each command is written with its position in the list, so a reorder changes the
                // stored numbers.
                commandss.Add(Commands[i].ToXML(i));
            }
            ret.Add(commandss);
            return ret;
        }
        #endregion

        public virtual string ToUBasicCode(int stepIndex)
        {
            System.Text.StringBuilder ret = new System.Text.StringBuilder();

            for (int i = 0; i < Commands.Count; i++)
            {


                // A command's UBasicCode is a format string: {0} takes the command's position and
                // {1} the step index, e.g. "x{0}_{1}" for command 2 of step 3 gives "x2_3". Text
                // without braces passes through unchanged, and any literal brace must be doubled.
                ret.Append(string.Format(Commands[i].UBasicCode, i, stepIndex));
            }

            return ret.ToString();
        }

        #endregion

        /// <summary>
        /// 派生类修改时调用
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
    }

    /// <summary>
    /// BindingList raises ListChanged on add, remove and replace, which lets a bound view follow
    /// the steps.
    /// </summary>
    public class Steps : BindingList<IATStep>
    {
        public Steps()
        {
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);
        }

    }
}
