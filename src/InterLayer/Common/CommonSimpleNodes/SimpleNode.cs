/*
 * Holds a named tree node that can point at one related object of several kinds (database
 * parameter, wizard parameter, measurement, fuse type, measurement parameter or attribute
 * reference) through an id and a ParameterChildType. Setting DataParameterChild sorts the object
 * by its runtime type through AssignChild and records its id and kind. When only the id and kind
 * are known, the getter fills in the object through LoadChild from the IntLayer collections.
 * SetChildIdAndType and ClearChildIdAndType change the three pieces of state directly, while
 * DeepCopy and ShalowCopy build copies that differ in what they share with the original.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Certificates;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.Fuses;
using InterLayer.Measurements.DataSets.Measurement;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Wizard;
using InterLayer.Wizard.WizardParameters;
using SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer.Common.CommonSimpleNodes
{
    [Serializable]
    public class SimpleNode : DataSetsBaseObject<SimpleNode>
    {
        public const string TAG = "SimpleNode";

        /// <summary>
        /// Cached related object. It is null when no child is set, and also when only the id and
        /// kind are known and the object has not been loaded yet.
        /// </summary>
        protected object _dataParameterChild;

        /// <summary>
        /// Id of the related object in its own collection. For attribute references it is the
        /// attribute id, not an id of the reference itself.
        /// </summary>
        public int? DataParameterChildsId { get; protected set; }

        public ParameterChildType DataParameterChildType { get; protected set; }

        /// <summary>
        /// Changed only through SetPossitionIndex.
        /// </summary>
        public int PossitionIndex { get; private set; }

        public override string ToString() { return Name; }

        public string MultilineStringData { get; set; }
        public object GenericParent { get; set; }

               
        public virtual object DataParameterChild
        {
            // Loads lazily: a non-Null kind with an id but no cached object triggers
            // LoadChild(-1). Kinds that need a certificate id (WizardParameter) must therefore
            // already have their object set, for example through the three-argument
            // SetChildIdAndType.
            get
            {             
                if(DataParameterChildType != ParameterChildType.Null)
                {
                    if (DataParameterChildsId.HasValue == true && _dataParameterChild == null)
                    {
                        LoadChild(-1);
                    }
                }
                return _dataParameterChild;
            }
            set
            {
                // Null clears the object and the kind but leaves DataParameterChildsId as it was;
                // in both branches the node is marked dirty.
                if (value == null)
                {
                    _dataParameterChild = null;
                    DataParameterChildType = ParameterChildType.Null;

                }
                else
                {
                    AssignChild(value);  
                }
                SetDirty(true);
            }
        }

        public SimpleNode()
        {
        }
        public SimpleNode(int id, string name):base(id,name)
        {
            this.DataParameterChildType = ParameterChildType.Null;
        }

        public SimpleNode(int id, string name,SimpleNode parrent) : base(id, name,parrent)
        {
            DataParameterChildType = ParameterChildType.Null;
        }

        /// <summary>
        /// Picks a handler by the runtime type of dataIn. Each handler copies the id and sets the
        /// matching kind, and the object itself is stored after the switch. Types with no case are
        /// reported through ExceptionHandler under UnhandledChildType.
        /// </summary>
        protected void AssignChild(object dataIn)
        {
            TypeSwitch.Do(dataIn,
                TypeSwitch.Case<DataBaseParameter>(HandleDataBaseParameterChild),
                TypeSwitch.Case<WizardParameter>(HandleWizardParameterChild),
                TypeSwitch.Case<Measurement>(HandleMeasurementChild),
                TypeSwitch.Case<FuseType>(HandleFuseTypeChild),
                TypeSwitch.Case<MeasurementParameter>(HandleFunctionParameterChild),
                TypeSwitch.Case<SimpleWizardAttributeReference>(HandleDataBaseAttributeParameterChild),
                TypeSwitch.Default(() =>
                {
                    ExceptionHandler.ExceptionHandler.ThrowException(SimpleNode.TAG, "UnhandledChildType", string.Format("Type {0} not supported!", dataIn.GetType()));

                }));
            _dataParameterChild = dataIn;
        }

        private void HandleDataBaseParameterChild(object dataIn)
        {
            DataBaseParameter dataBaseParameter = dataIn as DataBaseParameter;
            DataParameterChildsId = dataBaseParameter.Id;
            DataParameterChildType = ParameterChildType.DataBaseParameter;
        }

        private void HandleWizardParameterChild(object dataIn)
        {
            WizardParameter wizardParameter = dataIn as WizardParameter;
            DataParameterChildsId = wizardParameter.Id;
            DataParameterChildType = ParameterChildType.WizardParameter;
        }

        private void HandleMeasurementChild(object dataIn)
        {
            Measurement measurement = dataIn as Measurement;
            DataParameterChildsId = measurement.Id;
            DataParameterChildType = ParameterChildType.Measurement;
        }

        private void HandleFuseTypeChild(object dataIn)
        {
            FuseType fuseType = dataIn as FuseType;
            DataParameterChildsId = fuseType.Id;
            DataParameterChildType = ParameterChildType.FuseType;
        }

        private void HandleFunctionParameterChild(object dataIn)
        {
            MeasurementParameter measurementParameter = dataIn as MeasurementParameter;
            DataParameterChildsId = measurementParameter.Id;
            DataParameterChildType = ParameterChildType.MeasurementParameter;
        }

        private void HandleDataBaseAttributeParameterChild(object dataIn)
        {
            SimpleWizardAttributeReference attributeReference = dataIn as SimpleWizardAttributeReference;
            _dataParameterChild = attributeReference;
            // The id comes from the referenced database attribute rather than from the reference
            // object.
            DataParameterChildsId = attributeReference.AttributeReferenceDataBase.AttributeId;
            DataParameterChildType = ParameterChildType.DataBaseAttributes;
        }

        /// <summary>
        /// Sets the id and kind without an object, so the next read of DataParameterChild loads the
        /// object from the collection for that kind.
        /// </summary>
        public void SetChildIdAndType(int id,ParameterChildType Type)
        {
            _dataParameterChild = null;
            DataParameterChildsId = id;
            DataParameterChildType = Type;
        }

        /// <summary>
        /// Sets all three values at once with no check that the object matches the id or kind. This
        /// is needed for kinds that LoadChild cannot fetch by id.
        /// </summary>
        public void SetChildIdAndType(int id, ParameterChildType Type, object dataParameterChild)
        {
            _dataParameterChild = dataParameterChild;
            DataParameterChildsId = id;
            DataParameterChildType = Type;
        }

        /// <summary>
        /// Returns the node to having no child: no object, no id and kind Null.
        /// </summary>
        public void ClearChildIdAndType()
        {
            _dataParameterChild = null;
            DataParameterChildsId = null;
            DataParameterChildType = ParameterChildType.Null;
        }


        public void SetPossitionIndex(int index)
        {
            this.PossitionIndex = index;
        }

        /// <summary>
        /// Fetches the object for the current kind by DataParameterChildsId.Value, so the fetching
        /// kinds need a non-null id. WizardParameter needs a real certificate id because wizard
        /// parameters are looked up per certificate. MeasurementResultHolder and DataBaseAttributes
        /// are never fetched here; the code only checks that their object is already present. Kind
        /// Null, and any kind without a case, leaves the cache untouched.
        /// </summary>
        protected void LoadChild(int certId)
        {
            switch (DataParameterChildType)
            {
                case ParameterChildType.DataBaseParameter:
                    _dataParameterChild = IntLayer.DbParameters.GetById(DataParameterChildsId.Value);
                    break;
                case ParameterChildType.MeasurementParameter:
                    _dataParameterChild = IntLayer.MeasurementParameters.GetById(DataParameterChildsId.Value);
                    break;
                case ParameterChildType.Measurement:
                    _dataParameterChild = IntLayer.Measurements.GetById(DataParameterChildsId.Value);
                    break;
                case ParameterChildType.FuseType:
                    _dataParameterChild = IntLayer.FuseTypes.GetById(DataParameterChildsId.Value);
                    break;
                case ParameterChildType.WizardParameter:
                     if (certId < 0)
                     {
                       ExceptionHandler.ExceptionHandler.ThrowException(TAG, "LoadChild", "Call With Parameter -1 not allowed!");
                     }
                    Certificate cert = IntLayer.Certificates.GetById(certId);
                    _dataParameterChild = IntLayer.WizardParameters(cert).GetById(DataParameterChildsId.Value); 
                    break;
                case ParameterChildType.MeasurementResultHolder:
                    if (_dataParameterChild == null)
                    {
                        ExceptionHandler.ExceptionHandler.ThrowException(TAG, "LoadChild", "MeasurementResultHolder - _dataParameterChild == null");
                    }
                    break;
                case ParameterChildType.DataBaseAttributes:
                    if (_dataParameterChild == null || DataParameterChildsId.HasValue== false)
                    {
                        ExceptionHandler.ExceptionHandler.ThrowException(TAG, "LoadChild", "DataBaseAttribute - _dataParameterChild == null");
                    }
                    break;
            }
        }

        /// <summary>
        /// MemberwiseClone copies fields only, so the copy shares the child object, the region list
        /// and every other reference with this node.
        /// </summary>
        public SimpleNode ShalowCopy()
        {
            return (SimpleNode)this.MemberwiseClone();
        }


        /// <summary>
        /// Builds a new node from Id and Name and copies selected properties. The child is assigned
        /// through the setter, so the copy's id and kind are re-derived from the object and the
        /// copy is marked dirty; reading this.DataParameterChild may load the object first. With
        /// copyDataParameterChild false the copy keeps kind Null. MultilineStringData and
        /// PossitionIndex are not copied.
        /// </summary>
        public SimpleNode DeepCopy(bool copyDataParameterChild = true)
        {
            SimpleNode nn = new SimpleNode(Id, Name)
            {
                Caption = Caption,
                Description = Description,
                ObsoleteFromVersion = ObsoleteFromVersion,
                AllowCustomDropDownValues = AllowCustomDropDownValues,
                AllowCustomValues = AllowCustomValues
            };

            
            if (copyDataParameterChild)
            {
                nn.DataParameterChild = this.DataParameterChild;
            }


            nn.GenericGroup = GenericGroup;
            nn.GenericParent = GenericParent;
            // Regions are added from a clone of this node's list instead of sharing the list.
            nn.InRegions.AddRange(this.InRegions.Clone(false));

            // Parrent is assigned after construction instead of being passed to the three-argument
            // constructor.
            nn.Parrent = Parrent;
            nn.TreeViewNamePrefix = this.TreeViewNamePrefix;
            nn.TreeViewNamePostfix = this.TreeViewNamePostfix;
            nn.Showable = Showable;
            nn.groupGuIdCode = this.groupGuIdCode;
            // New-state is copied last, after the child assignment has already marked the copy
            // dirty.
            nn.SetNew(isNew);
            return nn;
        }


    }
}
