/*
 * Holds the values of a wizard parameter as WizardSimpleNode items, each tied to a certificate id.
 * Every CreateNewChild overload ends in CreateNewChild(name, certId), which gives the next id
 * after the highest one present. Overloads without a certificate id take it from a WizardParameter
 * parent's certificate or from the first node in the list. A parent implementing
 * ILastAttributeEnumeration replaces the id with its own. Move, MoveUp and MoveDown reorder nodes
 * by removing and reinserting them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InterLayer.BaseClasses;
using SmartHelpers;

namespace InterLayer.Common.CommonSimpleNodes
{
    /// <summary>
    /// Simple feed back of node Ids for generic parent
    /// </summary>
    [Serializable]
    public class WizardSimpleNodes : List<WizardSimpleNode>, IGetOperations<WizardSimpleNode>, IManipulateChilds<WizardSimpleNode>, IArangeable<WizardSimpleNode>
    {
        #region PROPERTIES

        /// <summary>
        /// Set to true by create and remove calls; ModifyChild, ClearAllChilds and Move leave it as
        /// is, and nothing here resets it.
        /// </summary>
        public bool IsDirty { get; private set; }

        #endregion

        #region MANIPULATE

        public void RemoveChild(WizardSimpleNode node)
        {
            RemoveChild(node.Id);
        }

        public void RemoveChild(int nodeId)
        {
            // Removes every node with the id, so an unknown id only marks the list dirty.
            RemoveAll(x => x.Id == nodeId);
            IsDirty = true;
        }

        public bool ModifyChild(WizardSimpleNode node, string name, string caption, string description)
        {
            // Throws if two nodes share the id; a node not in the list gives false.
            var nodeInList = this.SingleOrDefault(x => x.Id == node.Id);

            if (nodeInList == null) return false;

            nodeInList.Name = name;
            nodeInList.Caption = caption;
            nodeInList.Description = description;
            return true;
        }

        public void RemoveChilds(IEnumerable<WizardSimpleNode> nodes)
        {
            foreach (var node in nodes)
            {
                RemoveChild(node.Id);
            }
        }

        public WizardSimpleNode CreateNewChild(string name, string caption, string description, int certId, object parrent = null)
        {
            var newNode = CreateNewChild(name, certId);

            // Unlike SimpleNodes, the parent's id is applied whatever its value, -1 included.
            if (parrent is ILastAttributeEnumeration)
            {
                var lastSavingId = (parrent as ILastAttributeEnumeration).GetNewAttributeSavingId();
                newNode.ResetId(lastSavingId);
            }

            newNode.Caption = caption;
            newNode.Description = description;
            newNode.GenericParent = parrent;
            IsDirty = true;
            return newNode;
        }

        public WizardSimpleNode CreateNewChild(string name, string caption, string description, int certId)
        {
            var newNode = CreateNewChild(name, certId);
            newNode.Caption = caption;
            newNode.Description = description;
            IsDirty = true;
            return newNode;
        }

        public WizardSimpleNode CreateNewChild(string name, int certId)
        {
            var maxId = 0;
            // An empty list gives id 1, and ids 2 and 4 give 5.
            if (Count > 0) maxId = this.Max(x => x.Id);
            
            var newNode = new WizardSimpleNode(maxId + 1, name, certId);
            
            Add(newNode);
            IsDirty = true;
            return newNode;
        }

        public WizardSimpleNode CreateNewChild(string name, string caption, string description, object parrent = null)
        {
            var wizardParameter = parrent as Wizard.WizardParameters.WizardParameter;
            // Example: a WizardParameter parent whose certificate has id 12 gives 12. Any other
            // parent, or one without a certificate, falls back to CertificateIdOfChilds.
            var certId = wizardParameter != null && wizardParameter.Certificate != null ? wizardParameter.Certificate.Id : CertificateIdOfChilds;
            return CreateNewChild(name, caption, description, certId, parrent);
        }

        public WizardSimpleNode CreateNewChild(string name, string caption, string description)
        {
            // The int argument binds to the certId overload, not to the one with an object parent.
            return CreateNewChild(name, caption, description, CertificateIdOfChilds);
        }

        public WizardSimpleNode CreateNewChild(string name)
        {
            return CreateNewChild(name, CertificateIdOfChilds);
        }

        /// <summary>
        /// All values of one wizard parameter belong to the certificate of the first one.
        /// </summary>
        private int CertificateIdOfChilds
        {
            // An empty list yields -1, so the first node created without a certificate id gets -1.
            get { return Count > 0 ? this[0].CertificateId : -1; }
        }

        #endregion

        #region OPERATIONS

        public WizardSimpleNode GetByName(string name)
        {
            // Ignores case and throws when more than one name matches.
            return this.SingleOrDefault(x => string.Compare(x.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public WizardSimpleNode GetById(int id)
        {
            // Throws if ids repeat; Move relies on this lookup.
            return this.SingleOrDefault(x => x.Id == id);
        }

        public WizardSimpleNode GetByIdAndName(int id, string name)
        {
            return this.SingleOrDefault(x => x.Id == id && string.Compare(x.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void ClearAllChilds()
        {
            foreach (var parameter in this)
            {
                // The WizardSimpleNode setter sets the child type to Null and marks each node
                // dirty; the list's IsDirty is untouched.
                parameter.DataParameterChild = null;
            }
        }

        public IEnumerable<WizardSimpleNode> ContainsInName(string name)
        {
            // Case-sensitive, unlike GetByName.
            return this.Where(x => x.Name.Contains(name));
        }

        /// <summary>
        /// This is experimental thing. Dont be affraid :)
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="possition"></param>
        public void Move(WizardSimpleNode parameter, int possition = -1)
        {
            var parameterInList = GetById(parameter.Id);

            if (parameterInList == null) return;

            // A negative position, such as MoveUp gives for the first node, leaves the list
            // unchanged.
            if (possition < 0) return;

            // Removal comes before the clamp, so the clamp uses the smaller Count: with three
            // nodes, a move to 5 ends at index 2, the last place.
            Remove(parameterInList);

            // get next one and place before him if exist
            if (possition > Count) possition = Count;

            // The object passed in is inserted, not the list's own instance found by id.
            Insert(possition, parameter);
        }

        public void MoveUp(WizardSimpleNode node)
        {
            var index = FindIndex(x => x.Id == node.Id);
            // The first node gives -1 to Move and stays put; an unknown node gives -2 and GetById
            // ignores it.
            Move(node, index - 1);
        }

        public void MoveDown(WizardSimpleNode node)
        {
            var index = FindIndex(x=> x.Id == node.Id);
            // For the last node the position equals the old Count and is clamped after removal, so
            // the node stays last.
            Move(node, index + 1);
        }
        #endregion
    }
}
