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
