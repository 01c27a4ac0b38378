/*
 * Holds a bindable list of global parameters and presents it to property-grid style consumers as a
 * custom type descriptor, so that each parameter can appear as its own property instead of the
 * list's reflected members. GetProperties(Attribute[]) builds one GlobalParameterDescriptor per
 * parameter that is non-null, Visible and VisibleInCurrentRegion. GetByRegion sets that last flag,
 * so it has to run before the properties are requested for the view to match a region.
 * SetDefaultValues fills empty values from the matching parameter definition when it offers
 * exactly one default. The remaining descriptor members pass through to TypeDescriptor's default
 * handling for this instance.
 */
using System;
using System.ComponentModel;
using System.Linq;
using InterLayer.BaseClasses;
using InterLayer.Common.CommonSimpleNodes;
using Manager.Util;
using ResourceDealer;
using InterLayer.BaseClasses.Regions;
using static InterLayer.InterLayer;

namespace Manager.AppUtility
{
    /// <summary>
    /// BindingList supplies list-change notification to bound controls, while ICustomTypeDescriptor
    /// lets the collection replace its own property list with per-parameter entries.
    /// </summary>
    public class GlobalParameterCollection : BindingList<GlobalParameter>, ICustomTypeDescriptor
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public GlobalParameterCollection()
        {
        }

        public GlobalParameter GetPropertyParameter(int id)
        {
           // Returns the first parameter whose Id matches, or null when none does; with duplicate
           // Ids the earliest in list order wins.
           return this.FirstOrDefault(c => c.Id == id);
        }

        /// <summary>
        /// 获取类名
        /// </summary>
        /// <returns></returns>
        public String GetClassName()
        {
            // The true argument (noCustomTypeDesc) makes TypeDescriptor ignore this class's own
            // ICustomTypeDescriptor, so these pass-through members do not call back into
            // themselves.
            return TypeDescriptor.GetClassName(this, true);
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <returns></returns>
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// 获取组件名
        /// </summary>
        /// <returns></returns>
        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>
        /// 返回此对象的类型转换器
        /// </summary>
        /// <returns></returns>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        /// <summary>
        /// 获取默认事件
        /// </summary>
        /// <returns></returns>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// 获取默认属性
        /// </summary>
        /// <returns></returns>
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        /// <summary>
        /// 获取编辑此对象时使用的编辑器，编辑器由指定基类型表示。
        /// </summary>
        /// <param name="editorBaseType"></param>
        /// <returns></returns>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// 获取此组件的事件
        /// </summary>
        /// <returns></returns>
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// 获取与指定的属性数组匹配的事件
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// 获取此对象的属性
        /// </summary>
        /// <returns></returns>
        public PropertyDescriptorCollection GetProperties()
        {
            // This overload returns the ordinary reflected properties; only the attribute overload
            // below yields one descriptor per parameter.
            return TypeDescriptor.GetProperties(this, true);
        }

        /// <summary>
        /// 获取与指定属性数组匹配的属性
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attributes array filters nothing here; it is only handed to each descriptor's
            // constructor.
            PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);
            for (int i = 0; i < this.Count; ++i)
            {
                if (this[i] != null)
                {
                    if (this[i].Visible)
                    {
                        // VisibleInCurrentRegion is set by GetByRegion; until that runs, each
                        // parameter keeps whatever flag it already had.
                        if (this[i].VisibleInCurrentRegion)
                        {
                            GlobalParameterDescriptor descriptor = new GlobalParameterDescriptor(this[i], attributes);
                            pdc.Add(descriptor);
                        }
                    }
                }
            }
            return pdc;
        }

        /// <summary>
        /// 返回包含指定 System.ComponentModel.PropertyDescriptor 所描述的属性的对象。
        /// </summary>
        /// <param name="pd"></param>
        /// <returns></returns>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor resolves to the collection itself; the descriptors ignore this
            // component and act on their own stored parameter.
            return this;
        }

        /// <summary>
        /// 根据区域获取数据
        /// </summary>
        /// <param name="dataBaseRegion"></param>
        public void GetByRegion(DataBaseRegion dataBaseRegion)
        {
            // Recomputes the flag for every parameter: it ends true only when InRegions is
            // non-null and contains the given region, and a null InRegions hides the parameter.
            foreach (var p in this)
            {
                if (null != p.InRegions)
                {
                    if (p.InRegions.ContainsRegion(dataBaseRegion))
                    {
                        p.VisibleInCurrentRegion = true;
                    }
                    else
                    {
                        p.VisibleInCurrentRegion = false ;
                    }
                }
                else
                {
                    p.VisibleInCurrentRegion = false ;
                }
            }
        }

        /// <summary>
        /// Fills values for parameters whose Value is null or the empty string, looking up the
        /// definition by Id in the global table chosen by the parameter's Type.
        /// </summary>
        public void SetDefaultValues()
        {
            foreach (var prop in this)
            {
                // Any exception from a lookup or its defaults is logged by the catch below and the
                // loop moves on to the next parameter.
                try
                {
                    // A non-null, non-empty value is kept as it is, so this method does not
                    // overwrite a value already set.
                    if (null != prop.Value)
                    {
                        if (!string.Equals(prop.Value, ""))
                        {
                            continue;
                        }
                    }

                    switch (prop.Type)
                    {
                        case GlobalParameterType.MeasurementParameter:
                            SimpleNodes MeasurementNodes = IntLayer.MeasurementParameters.GetById(prop.Id).DefaultValues;

                            // A default is applied only when the definition has exactly one; with
                            // zero or, for example, two defaults the value stays empty.
                            if (MeasurementNodes.Count() != 0)
                            {
                                if (MeasurementNodes.Count() == 1)
                                {
                                    prop.Value = MeasurementNodes.FirstOrDefault().Name;
                                }
                            }
                            break;
                        case GlobalParameterType.ProfilGlobalParameter:
                            SimpleNodes ProfilNodes = IntLayer.ProfileParameters.GetById(prop.Id).DefaultValues;

                            if (ProfilNodes.Count() != 0)
                            {
                                if (ProfilNodes.Count() == 1)
                                {
                                    prop.Value = ProfilNodes.FirstOrDefault().Name;
                                }
                            }
                            break;
                        case GlobalParameterType.StructureParameter:
                            // The three cases differ only in the source table:
                            // MeasurementParameters, ProfileParameters or DbParameters.
                            SimpleNodes StructureNodes = IntLayer.DbParameters.GetById(prop.Id).DefaultValues;

                            if (StructureNodes.Count() != 0)
                            {
                                if (StructureNodes.Count() == 1)
                                {
                                    prop.Value = StructureNodes.FirstOrDefault().Name;
                                }
                            }
                            break;
                        // Parameters of any other type are left unchanged.
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(CommonPara.FailedData, ex);
                }

            }
        }
    }
}
