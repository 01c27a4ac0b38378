using System;
using System.Linq;
using System.Collections.Generic;

namespace Manager.AppUtility
{
    [Serializable]
    public class LastUsedCollection : List<LastUsedParameter>
    {
        public LastUsedCollection()
        {
        }

        /// <summary>
        /// The child region the last used values belong to.
        /// </summary>
        public static global::InterLayer.BaseClasses.Regions.DataBaseRegion DependentRegion { get; private set; }

        public static void SetDependentRegion(InterLayer.BaseClasses.Regions.DataBaseRegion region)
        {
            DependentRegion = region;
        }

        public void AddOrModify(LastUsedParameter parameter)
        {
            var savedParameter = this.FirstOrDefault(c => c.Id == parameter.Id);

            if (savedParameter != null)
            {
                savedParameter.Value = parameter.Value;
            }
            else
            {
                this.Add(parameter);
            }
        }
    }

    [Serializable]
    public class LastUsedParameter
    {
        public LastUsedParameter()
        {
        }

        public LastUsedParameter(int id, string pValue)
        {
            Id = id;
            Value = pValue;
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value { get; set; }
    }
}
