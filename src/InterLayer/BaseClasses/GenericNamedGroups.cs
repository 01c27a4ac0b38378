/*
 * Keeps a list of generic named groups in which no two groups share a GroupName or a GroupGuId,
 * with both compared without regard to case. Add checks both keys before storing a group.
 * CreateNewGroup builds a group with a fresh random 32-character GroupGuId and stores it through
 * Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartHelpers;

namespace InterLayer.BaseClasses
{
    [Serializable]
    public class GenericNamedGroups<T> : List<GenericNamedGroup<T>>
    {
        /// <summary>
        /// Returns false and leaves the list unchanged on a duplicate name or GroupGuId. The checks
        /// run only when the call is made through this type; a call through a
        /// List&lt;GenericNamedGroup&lt;T&gt;&gt; reference goes straight to List.Add.
        /// </summary>
        public bool Add(GenericNamedGroup<T> item)
        {
            if (this.Any(x => string.Compare(x.GroupName, item.GroupName, StringComparison.OrdinalIgnoreCase) == 0))
                return false;
            if (this.Any(x => string.Compare(x.GroupGuId, item.GroupGuId, StringComparison.OrdinalIgnoreCase) == 0))
                return false;
            base.Add(item);
            return true;
        }

        public GenericNamedGroup<T> CreateNewGroup(string Name, string caption, string description)
        {
            string newGrGui = SmartHelpers.Randomizer.StringRandomizer.RandomStringUpperLower(32, true);
            // A new key is drawn until no existing GroupGuId matches it, so Add below can only
            // reject the group for a duplicate name, and the method then returns null.
            while (this.Any(x => string.Compare(x.GroupGuId, newGrGui, StringComparison.OrdinalIgnoreCase) == 0))
                newGrGui = SmartHelpers.Randomizer.StringRandomizer.RandomStringUpperLower(32, true);
            GenericNamedGroup<T> newGroup = new GenericNamedGroup<T>(newGrGui);
            newGroup.GroupName = Name;
            newGroup.GroupCaption = caption;
            newGroup.GroupDescription = description;
            if (!this.Add(newGroup))
                return null;
            return newGroup;
        }
        public GenericNamedGroup<T> CreateNewGroup(GenericNamedGroup<T> baseGroup)
        {
            // The name is built from the current second, so base group "Main" at second 7 gives
            // "NewGroup7Main". Two copies made within the same second get the same name, and the
            // second copy returns null.
            return CreateNewGroup("NewGroup" + DateTime.Now.Second + baseGroup.GroupName,
                                    baseGroup.GroupCaption,
                                    baseGroup.GroupDescription);

        }
    }
}
